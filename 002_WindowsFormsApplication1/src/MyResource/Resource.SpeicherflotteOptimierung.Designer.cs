namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each property here returns the text stored under a key equal to its own name. The key is
        /// a plain string literal, so renaming a property does not rename the resource entry, and
        /// editing the literal alone breaks the link to the stored text.
        /// </summary>
        public static string FLOTTE_GROESSEN_SKALA {
            get {
                // ResourceManager.GetString returns null when no entry with this key exists for
                // the culture or any of its fallbacks, so callers get null rather than an
                // exception for a missing entry.
                return ResourceManager.GetString("FLOTTE_GROESSEN_SKALA", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SORTIEREN {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SORTIEREN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FLOTTE_GROESSEN_SP_ keys form a family. Adding or removing one only changes which
        /// lookup exists; it does not add or remove anything that uses it.
        /// </summary>
        public static string FLOTTE_GROESSEN_SP_ABWEICHUNG {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_AKTION {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_AKTION", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_BETRIEBSZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_BETRIEBSZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_CRATE {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_CRATE", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_ENTLADEN {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_ENTLADEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_ERSPARNIS {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_ERSPARNIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_GRUND {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_GRUND", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_KANDIDAT {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_KANDIDAT", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_KAPITALWERT {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_KAPITALWERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_LADEN {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_LADEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_NEUTRAL {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_NEUTRAL", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_SPITZE {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_SPITZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_VOLLZYKLEN {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_VOLLZYKLEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_SP_ZULAESSIG {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SP_ZULAESSIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each access calls GetString again rather than returning a stored field. A change of
        /// resourceCulture is therefore seen on the next read, and callers that hold the returned
        /// string keep the old text.
        /// </summary>
        public static string FLOTTE_GROESSEN_SUMME {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_SUMME", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_TITEL_KANDIDATEN {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_TITEL_KANDIDATEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_TREFFER {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_TREFFER", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_TRICHTER {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_TRICHTER", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_TRICHTER_GESETZT {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_TRICHTER_GESETZT", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_UNTERTITEL {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_UNTERTITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_WERT_CRATE {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_WERT_CRATE", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_WERT_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_WERT_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_GROESSEN_WERT_LEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_GROESSEN_WERT_LEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FLOTTE_HERKUNFT_ entries are separate keys. Nothing in this class links them to one
        /// another or to any input value, so the label to use has to be chosen by the caller.
        /// </summary>
        public static string FLOTTE_HERKUNFT_ANWENDER {
            get {
                return ResourceManager.GetString("FLOTTE_HERKUNFT_ANWENDER", resourceCulture);
            }
        }
        
        public static string FLOTTE_HERKUNFT_BETRIEB {
            get {
                return ResourceManager.GetString("FLOTTE_HERKUNFT_BETRIEB", resourceCulture);
            }
        }
        
        public static string FLOTTE_HERKUNFT_GERAET {
            get {
                return ResourceManager.GetString("FLOTTE_HERKUNFT_GERAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_HERKUNFT_GROESSE {
            get {
                return ResourceManager.GetString("FLOTTE_HERKUNFT_GROESSE", resourceCulture);
            }
        }
        
        public static string FLOTTE_HERKUNFT_HILFSVERBRAUCH {
            get {
                return ResourceManager.GetString("FLOTTE_HERKUNFT_HILFSVERBRAUCH", resourceCulture);
            }
        }
        
        public static string FLOTTE_HERKUNFT_KOSTEN {
            get {
                return ResourceManager.GetString("FLOTTE_HERKUNFT_KOSTEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_HERKUNFT_SOCBAND {
            get {
                return ResourceManager.GetString("FLOTTE_HERKUNFT_SOCBAND", resourceCulture);
            }
        }
        
        public static string FLOTTE_HERKUNFT_WIRKUNGSGRADE {
            get {
                return ResourceManager.GetString("FLOTTE_HERKUNFT_WIRKUNGSGRADE", resourceCulture);
            }
        }
        
        /// <summary>
        /// A tile and its matching _QUELLE key are looked up on their own. Either can resolve to
        /// null while the other still has text.
        /// </summary>
        public static string FLOTTE_KACHEL_DECKUNG_QUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_DECKUNG_QUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_KAPITALWERT {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_KAPITALWERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_KAPITALWERT_QUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_KAPITALWERT_QUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_RECHNUNG {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_RECHNUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_RECHNUNG_QUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_RECHNUNG_QUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_SPITZE {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_SPITZE", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_SPITZE_KAUSAL {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_SPITZE_KAUSAL", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_SPITZE_OHNE_ZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_SPITZE_OHNE_ZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_SPITZE_QUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_SPITZE_QUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_SPITZE_WERT {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_SPITZE_WERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_ZYKLEN {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_ZYKLEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_KACHEL_ZYKLEN_QUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_KACHEL_ZYKLEN_QUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_ANZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_ANZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        /// FLOTTE_KAND_JA and FLOTTE_KAND_NEIN are two independent lookups. Nothing here makes them
        /// differ, so a missing entry can give null for one and text for the other.
        /// </summary>
        public static string FLOTTE_KAND_JA {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_JA", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_NEIN {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_NEIN", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_SP_BETRIEBSZIEL {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_SP_BETRIEBSZIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_SP_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_SP_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_SP_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_SP_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_SP_KAPITALWERT {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_SP_KAPITALWERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_SP_LEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_SP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_SP_VARIANTE {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_SP_VARIANTE", resourceCulture);
            }
        }
        
        public static string FLOTTE_KAND_SP_ZULAESSIG {
            get {
                return ResourceManager.GetString("FLOTTE_KAND_SP_ZULAESSIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_KENN_SP_ANFANG_ENDE {
            get {
                return ResourceManager.GetString("FLOTTE_KENN_SP_ANFANG_ENDE", resourceCulture);
            }
        }
        
        public static string FLOTTE_KENN_SP_ENTLADUNG {
            get {
                return ResourceManager.GetString("FLOTTE_KENN_SP_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_KENN_SP_LADUNG {
            get {
                return ResourceManager.GetString("FLOTTE_KENN_SP_LADUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_KENN_SP_RAINFLOW {
            get {
                return ResourceManager.GetString("FLOTTE_KENN_SP_RAINFLOW", resourceCulture);
            }
        }
        
        public static string FLOTTE_KENN_SP_SPEICHER {
            get {
                return ResourceManager.GetString("FLOTTE_KENN_SP_SPEICHER", resourceCulture);
            }
        }
        
        public static string FLOTTE_KENN_SP_VOLLZYKLEN {
            get {
                return ResourceManager.GetString("FLOTTE_KENN_SP_VOLLZYKLEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_KENN_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_KENN_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_KZ_KAPITALWERT {
            get {
                return ResourceManager.GetString("FLOTTE_KZ_KAPITALWERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_KZ_RECHNUNG {
            get {
                return ResourceManager.GetString("FLOTTE_KZ_RECHNUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_LBL_SOC_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_LBL_SOC_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_LBL_ZEITRAUM {
            get {
                return ResourceManager.GetString("FLOTTE_LBL_ZEITRAUM", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KEINE_EINHEITEN {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KEINE_EINHEITEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KOSTEN_BETRIEB_DIALOG {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KOSTEN_BETRIEB_DIALOG", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KOSTEN_BETRIEB_MODUL {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KOSTEN_BETRIEB_MODUL", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KOSTEN_BETRIEB_NULL_KURZ {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KOSTEN_BETRIEB_NULL_KURZ", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KOSTEN_INVEST_DIALOG {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KOSTEN_INVEST_DIALOG", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KOSTEN_INVEST_MODUL {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KOSTEN_INVEST_MODUL", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KOSTEN_JE_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KOSTEN_JE_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KOSTEN_NICHT_BEWERTBAR {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KOSTEN_NICHT_BEWERTBAR", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_KOSTEN_NICHT_BEWERTBAR_KURZ {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_KOSTEN_NICHT_BEWERTBAR_KURZ", resourceCulture);
            }
        }
        
        /// <summary>
        /// Message texts are returned exactly as stored. Any placeholders in them are filled in by
        /// the caller, so a changed placeholder count in the stored text has to be matched where
        /// the string is formatted.
        /// </summary>
        public static string FLOTTE_MSG_LAUF_GESCHEITERT {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_LAUF_GESCHEITERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_LAUF_WARNUNG {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_LAUF_WARNUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_NICHT_AKTIV {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_NICHT_AKTIV", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_PEAK_NICHT_ERREICHT {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_PEAK_NICHT_ERREICHT", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_PROGNOSE_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_PROGNOSE_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_PROJEKT_AUSWEG {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_PROJEKT_AUSWEG", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_PROJEKT_UNVOLLSTAENDIG {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_PROJEKT_UNVOLLSTAENDIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_RAINFLOW_EINTRAG {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_RAINFLOW_EINTRAG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FLOTTE_MSG_RAINFLOW_GRUND_ keys are looked up by exact name. A call with a
        /// differently cased or misspelled key falls through to null rather than to a nearby entry.
        /// </summary>
        public static string FLOTTE_MSG_RAINFLOW_GRUND_DOPPELT {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_RAINFLOW_GRUND_DOPPELT", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_RAINFLOW_GRUND_LEER {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_RAINFLOW_GRUND_LEER", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_RAINFLOW_GRUND_TIEFE {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_RAINFLOW_GRUND_TIEFE", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_RAINFLOW_GRUND_ZYKLEN {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_RAINFLOW_GRUND_ZYKLEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_RAINFLOW_UNGUELTIG {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_RAINFLOW_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_RAINFLOW_UNGUELTIG_MEHRERE {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_RAINFLOW_UNGUELTIG_MEHRERE", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_STAND_FEHLT {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_STAND_FEHLT", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_UNZULAESSIG {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_UNZULAESSIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_MSG_VERALTET {
            get {
                return ResourceManager.GetString("FLOTTE_MSG_VERALTET", resourceCulture);
            }
        }
        
        public static string FLOTTE_NAV_VOR_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_NAV_VOR_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_NAV_ZURUECK_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_NAV_ZURUECK_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here on the FLOTTE_OPT_ keys follow the same pattern. Their order in this file has
        /// no effect on lookup, because each property names its key directly.
        /// </summary>
        public static string FLOTTE_OPT_ABHILFE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_ABHILFE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BESTES {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BESTES", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_BESTUECKUNG {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_BESTUECKUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_EINHEITEN {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_EINHEITEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_ERSPARNIS {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_ERSPARNIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_GEPRUEFT {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_GEPRUEFT", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_GROESSE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_GROESSE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_KANDIDATEN {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_KANDIDATEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_KAPITALWERT {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_KAPITALWERT", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_STUECK {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_STUECK", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_SUMME {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_SUMME", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEST_ZULAESSIG {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEST_ZULAESSIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_BEWERTEN_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_BEWERTEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_FEINRASTER {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_FEINRASTER", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GERAETE_LEER {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GERAETE_LEER", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GERAETE_NAEHE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GERAETE_NAEHE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GERAETE_NEUTRAL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GERAETE_NEUTRAL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GERAETE_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GERAETE_TITEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GERAETE_TREFFER {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GERAETE_TREFFER", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GER_SP_ABWEICHUNG {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GER_SP_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GER_SP_NAME {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GER_SP_NAME", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GER_SP_NEUTRAL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GER_SP_NEUTRAL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_GROESSE_UNABHAENGIG {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_GROESSE_UNABHAENGIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KANDIDATEN_OHNE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KANDIDATEN_OHNE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_AUS {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_AUS", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_FEST {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_FEST", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_FEST_GROESSE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_FEST_GROESSE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_FEST_STUECK {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_FEST_STUECK", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_GROESSEN {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_GROESSEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_HERLEITUNG {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_HERLEITUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_KANDIDATEN {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_KANDIDATEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_KENNDATEN {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_KENNDATEN", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KARTE_STUECKZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KARTE_STUECKZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KEINE_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KEINE_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_KEINE_GERAETE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_KEINE_GERAETE", resourceCulture);
            }
        }
        
        /// <summary>
        /// FLOTTE_OPT_MARKE_FEIN and FLOTTE_OPT_MARKE_GROB are separate entries. Changing the text
        /// of one leaves the other as it is.
        /// </summary>
        public static string FLOTTE_OPT_MARKE_FEIN {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_MARKE_FEIN", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_MARKE_GROB {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_MARKE_GROB", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_METHODE_BEWERTEN_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_METHODE_BEWERTEN_ERL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_METHODE_GROESSE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_METHODE_GROESSE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_METHODE_GROESSE_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_METHODE_GROESSE_ERL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_METHODE_STUECKZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_METHODE_STUECKZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_METHODE_STUECKZAHL_ERL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_METHODE_STUECKZAHL_ERL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_QUELLE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_QUELLE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_QUELLE_HINWEIS {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_QUELLE_HINWEIS", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_QUELLE_PROJEKT {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_QUELLE_PROJEKT", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_QUELLE_STAMM {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_QUELLE_STAMM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The FLOTTE_OPT_RASTER_ messages are plain lookups. Whether a grid counts as valid or as
        /// too large is decided outside this class.
        /// </summary>
        public static string FLOTTE_OPT_RASTER_OK {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_RASTER_OK", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_RASTER_UNGUELTIG {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_RASTER_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_RASTER_ZUVIEL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_RASTER_ZUVIEL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SP_ANZAHL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SP_ANZAHL", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SP_CRATE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SP_CRATE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SP_EINHEIT {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SP_EINHEIT", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SP_KAPAZITAET {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SP_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SP_KOPPLUNG {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SP_KOPPLUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SP_LEISTUNG {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SP_LEISTUNG", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SP_VARIIEREN {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SP_VARIIEREN", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SUCHE {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SUCHE", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SUCHE_AN {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SUCHE_AN", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SUCHE_AUS {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SUCHE_AUS", resourceCulture);
            }
        }
        
        public static string FLOTTE_OPT_SUCHRAUM {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_SUCHRAUM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The class is partial. ResourceManager and resourceCulture are members declared in
        /// another part of the class, and every property in this file depends on both of them.
        /// </summary>
        public static string FLOTTE_OPT_TITEL {
            get {
                return ResourceManager.GetString("FLOTTE_OPT_TITEL", resourceCulture);
            }
        }
    }
}
