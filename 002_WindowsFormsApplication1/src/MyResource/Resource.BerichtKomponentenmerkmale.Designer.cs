namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each property looks up its text on every read and keeps no copy, so a change of culture
        /// between reads shows up on the next read. The literal passed to GetString must match the
        /// resource key exactly, because a mismatch produces no compile error. When neither the
        /// requested culture nor any fallback culture holds the key, GetString returns null rather
        /// than throwing, so callers that format or concatenate this text receive null.
        /// </summary>
        public static string BTSB_RAND {
            get {
                return ResourceManager.GetString("BTSB_RAND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BTSB_RANG_1 to BTSB_RANG_4 keys form a numbered series next to BTSB_RANG_HAND. Code
        /// that builds one of these keys from a number instead of using these properties will get
        /// null for any number outside 1 to 4.
        /// </summary>
        public static string BTSB_RANG_1 {
            get {
                return ResourceManager.GetString("BTSB_RANG_1", resourceCulture);
            }
        }
        
        public static string BTSB_RANG_2 {
            get {
                return ResourceManager.GetString("BTSB_RANG_2", resourceCulture);
            }
        }
        
        public static string BTSB_RANG_3 {
            get {
                return ResourceManager.GetString("BTSB_RANG_3", resourceCulture);
            }
        }
        
        public static string BTSB_RANG_4 {
            get {
                return ResourceManager.GetString("BTSB_RANG_4", resourceCulture);
            }
        }
        
        public static string BTSB_RANG_HAND {
            get {
                return ResourceManager.GetString("BTSB_RANG_HAND", resourceCulture);
            }
        }
        
        public static string BTSB_SCHLIESSEN {
            get {
                return ResourceManager.GetString("BTSB_SCHLIESSEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BTSB_SONNENSCHUTZ keys share one prefix, and each suffix is its own key. Renaming
        /// one of them in the resource file without changing the literal here makes only that
        /// accessor return null, while the rest keep working.
        /// </summary>
        public static string BTSB_SONNENSCHUTZ {
            get {
                return ResourceManager.GetString("BTSB_SONNENSCHUTZ", resourceCulture);
            }
        }
        
        public static string BTSB_SONNENSCHUTZ_DAUERND {
            get {
                return ResourceManager.GetString("BTSB_SONNENSCHUTZ_DAUERND", resourceCulture);
            }
        }
        
        public static string BTSB_SONNENSCHUTZ_FC {
            get {
                return ResourceManager.GetString("BTSB_SONNENSCHUTZ_FC", resourceCulture);
            }
        }
        
        public static string BTSB_SONNENSCHUTZ_LUX {
            get {
                return ResourceManager.GetString("BTSB_SONNENSCHUTZ_LUX", resourceCulture);
            }
        }
        
        public static string BTSB_SONNENSCHUTZ_STRAHLUNG {
            get {
                return ResourceManager.GetString("BTSB_SONNENSCHUTZ_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string BTSB_SONNENSCHUTZ_STRAHLUNG_VORGABE {
            get {
                return ResourceManager.GetString("BTSB_SONNENSCHUTZ_STRAHLUNG_VORGABE", resourceCulture);
            }
        }
        
        public static string BTSB_SONNENSCHUTZ_WERT {
            get {
                return ResourceManager.GetString("BTSB_SONNENSCHUTZ_WERT", resourceCulture);
            }
        }
        
        public static string BTSB_SONNENSCHUTZ_WINKEL {
            get {
                return ResourceManager.GetString("BTSB_SONNENSCHUTZ_WINKEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BTSB_SP_ keys are separate entries with their own lookups. Reordering these
        /// properties does not change which text a caller gets, because only the key literal
        /// decides that.
        /// </summary>
        public static string BTSB_SP_CP {
            get {
                return ResourceManager.GetString("BTSB_SP_CP", resourceCulture);
            }
        }
        
        public static string BTSB_SP_DICKE {
            get {
                return ResourceManager.GetString("BTSB_SP_DICKE", resourceCulture);
            }
        }
        
        public static string BTSB_SP_HERKUNFT {
            get {
                return ResourceManager.GetString("BTSB_SP_HERKUNFT", resourceCulture);
            }
        }
        
        public static string BTSB_SP_LAMBDA {
            get {
                return ResourceManager.GetString("BTSB_SP_LAMBDA", resourceCulture);
            }
        }
        
        public static string BTSB_SP_RHO {
            get {
                return ResourceManager.GetString("BTSB_SP_RHO", resourceCulture);
            }
        }
        
        public static string BTSB_SP_SCHICHT {
            get {
                return ResourceManager.GetString("BTSB_SP_SCHICHT", resourceCulture);
            }
        }
        
        public static string BTSB_STUFE {
            get {
                return ResourceManager.GetString("BTSB_STUFE", resourceCulture);
            }
        }
        
        public static string BTSB_TEMPERATURFAKTOR {
            get {
                return ResourceManager.GetString("BTSB_TEMPERATURFAKTOR", resourceCulture);
            }
        }
        
        public static string BTSB_TEMPERATURFAKTOR_WERT {
            get {
                return ResourceManager.GetString("BTSB_TEMPERATURFAKTOR_WERT", resourceCulture);
            }
        }
        
        public static string BTSB_TITEL {
            get {
                return ResourceManager.GetString("BTSB_TITEL", resourceCulture);
            }
        }
        
        public static string BTSB_UWERT {
            get {
                return ResourceManager.GetString("BTSB_UWERT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key literal are kept identical across the whole file, so a
        /// search for one finds the other. Renaming only the property compiles, but a rename that
        /// also changes the literal needs a matching key in every culture's resource file.
        /// </summary>
        public static string BTSB_U_ABWEICHUNG {
            get {
                return ResourceManager.GetString("BTSB_U_ABWEICHUNG", resourceCulture);
            }
        }
        
        public static string BTSB_WEGGELASSEN {
            get {
                return ResourceManager.GetString("BTSB_WEGGELASSEN", resourceCulture);
            }
        }
        
        public static string BTSB_ZUM_BAUTEIL {
            get {
                return ResourceManager.GetString("BTSB_ZUM_BAUTEIL", resourceCulture);
            }
        }
        
        public static string BTSB_ZUR_BAUSTOFFZUORDNUNG {
            get {
                return ResourceManager.GetString("BTSB_ZUR_BAUSTOFFZUORDNUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BTYP_ keys come in parallel sets for four profile kinds: BRAUCHWASSER, KAELTE,
        /// PROZESS and STROM, each with LBL_TYP, MSG_TYP and TITEL entries. Adding a fifth kind
        /// needs a key for each of these sets, or the missing accessor returns null for that kind.
        /// </summary>
        public static string BTYP_BTN_BEENDEN {
            get {
                return ResourceManager.GetString("BTYP_BTN_BEENDEN", resourceCulture);
            }
        }
        
        public static string BTYP_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("BTYP_BTN_SPEICHERN", resourceCulture);
            }
        }
        
        public static string BTYP_BTN_SPEICHERN_UNTER {
            get {
                return ResourceManager.GetString("BTYP_BTN_SPEICHERN_UNTER", resourceCulture);
            }
        }
        
        public static string BTYP_BTN_UEBERSCHREIBEN {
            get {
                return ResourceManager.GetString("BTYP_BTN_UEBERSCHREIBEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// BTYP_FELD_MONAT and BTYP_FELD_MONATSWERT are separate keys. Callers that show both need
        /// both present in the active culture or a fallback.
        /// </summary>
        public static string BTYP_FELD_MONAT {
            get {
                return ResourceManager.GetString("BTYP_FELD_MONAT", resourceCulture);
            }
        }
        
        public static string BTYP_FELD_MONATSWERT {
            get {
                return ResourceManager.GetString("BTYP_FELD_MONATSWERT", resourceCulture);
            }
        }
        
        public static string BTYP_GRP_KOPF {
            get {
                return ResourceManager.GetString("BTYP_GRP_KOPF", resourceCulture);
            }
        }
        
        public static string BTYP_GRP_MONATE {
            get {
                return ResourceManager.GetString("BTYP_GRP_MONATE", resourceCulture);
            }
        }
        
        public static string BTYP_LBL_BESCHREIBUNG {
            get {
                return ResourceManager.GetString("BTYP_LBL_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string BTYP_LBL_NAME {
            get {
                return ResourceManager.GetString("BTYP_LBL_NAME", resourceCulture);
            }
        }
        
        public static string BTYP_LBL_TYP_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BTYP_LBL_TYP_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BTYP_LBL_TYP_KAELTE {
            get {
                return ResourceManager.GetString("BTYP_LBL_TYP_KAELTE", resourceCulture);
            }
        }
        
        public static string BTYP_LBL_TYP_PROZESS {
            get {
                return ResourceManager.GetString("BTYP_LBL_TYP_PROZESS", resourceCulture);
            }
        }
        
        public static string BTYP_LBL_TYP_STROM {
            get {
                return ResourceManager.GetString("BTYP_LBL_TYP_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BTYP_MSG_ texts are read the same way as labels, so a message key missing from every
        /// culture gives null. Code that passes the result straight to a message box or a format
        /// call should expect that case.
        /// </summary>
        public static string BTYP_MSG_AKTUALISIERT {
            get {
                return ResourceManager.GetString("BTYP_MSG_AKTUALISIERT", resourceCulture);
            }
        }
        
        public static string BTYP_MSG_FEHLER {
            get {
                return ResourceManager.GetString("BTYP_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string BTYP_MSG_GESPEICHERT {
            get {
                return ResourceManager.GetString("BTYP_MSG_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this text holds a placeholder for the taken name, string.Format throws a
        /// FormatException when the caller supplies fewer arguments than the text references. That
        /// risk sits in the resource text, not in this accessor.
        /// </summary>
        public static string BTYP_MSG_NAME_BELEGT {
            get {
                return ResourceManager.GetString("BTYP_MSG_NAME_BELEGT", resourceCulture);
            }
        }
        
        public static string BTYP_MSG_NAME_LEER {
            get {
                return ResourceManager.GetString("BTYP_MSG_NAME_LEER", resourceCulture);
            }
        }
        
        public static string BTYP_MSG_READONLY {
            get {
                return ResourceManager.GetString("BTYP_MSG_READONLY", resourceCulture);
            }
        }
        
        public static string BTYP_MSG_TYP_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BTYP_MSG_TYP_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BTYP_MSG_TYP_KAELTE {
            get {
                return ResourceManager.GetString("BTYP_MSG_TYP_KAELTE", resourceCulture);
            }
        }
        
        public static string BTYP_MSG_TYP_PROZESS {
            get {
                return ResourceManager.GetString("BTYP_MSG_TYP_PROZESS", resourceCulture);
            }
        }
        
        public static string BTYP_MSG_TYP_STROM {
            get {
                return ResourceManager.GetString("BTYP_MSG_TYP_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lookup goes by culture only and has nothing to do with number parsing. The culture
        /// used to check numeric input is chosen elsewhere and can differ from the one that
        /// supplies this text.
        /// </summary>
        public static string BTYP_MSG_ZAHL {
            get {
                return ResourceManager.GetString("BTYP_MSG_ZAHL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TITEL keys follow the same four kinds as LBL_TYP and MSG_TYP. Keep the three sets in
        /// step when one of them is renamed.
        /// </summary>
        public static string BTYP_TITEL_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("BTYP_TITEL_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string BTYP_TITEL_KAELTE {
            get {
                return ResourceManager.GetString("BTYP_TITEL_KAELTE", resourceCulture);
            }
        }
        
        public static string BTYP_TITEL_PROZESS {
            get {
                return ResourceManager.GetString("BTYP_TITEL_PROZESS", resourceCulture);
            }
        }
        
        public static string BTYP_TITEL_STROM {
            get {
                return ResourceManager.GetString("BTYP_TITEL_STROM", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key uses the BVOR prefix, while the keys around it use BV_. The lookup does not
        /// depend on that grouping, so the prefix affects nothing at run time.
        /// </summary>
        public static string BVOR_MSG_OHNE_KLIMAREGION {
            get {
                return ResourceManager.GetString("BVOR_MSG_OHNE_KLIMAREGION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BV_A1B_ and BV_A1D_ keys are different prefixes. Reading one in place of the other
        /// returns a different entry, or null if that key does not exist.
        /// </summary>
        public static string BV_A1B_NACHWEIS_STROMSTEUER {
            get {
                return ResourceManager.GetString("BV_A1B_NACHWEIS_STROMSTEUER", resourceCulture);
            }
        }
        
        /// <summary>
        /// BV_A1D_BESTAND_FEHLT and BV_A1D_BESTAND_VORHANDEN are two separate entries. A caller
        /// picks one of them, and this class holds no condition that makes that choice.
        /// </summary>
        public static string BV_A1D_BESTAND_FEHLT {
            get {
                return ResourceManager.GetString("BV_A1D_BESTAND_FEHLT", resourceCulture);
            }
        }
        
        public static string BV_A1D_BESTAND_VORHANDEN {
            get {
                return ResourceManager.GetString("BV_A1D_BESTAND_VORHANDEN", resourceCulture);
            }
        }
        
        public static string BV_A1D_EINHEIT_KW_KAELTE {
            get {
                return ResourceManager.GetString("BV_A1D_EINHEIT_KW_KAELTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BV_A1D_GEWERK_ keys each stand alone. Nothing here ties a GEWERK key to any of the
        /// MERKMAL keys that follow.
        /// </summary>
        public static string BV_A1D_GEWERK_ANLAGE {
            get {
                return ResourceManager.GetString("BV_A1D_GEWERK_ANLAGE", resourceCulture);
            }
        }
        
        public static string BV_A1D_GEWERK_GEBAEUDE {
            get {
                return ResourceManager.GetString("BV_A1D_GEWERK_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string BV_A1D_GEWERK_KAELTEMASCHINE {
            get {
                return ResourceManager.GetString("BV_A1D_GEWERK_KAELTEMASCHINE", resourceCulture);
            }
        }
        
        public static string BV_A1D_GEWERK_PUFFERSPEICHER {
            get {
                return ResourceManager.GetString("BV_A1D_GEWERK_PUFFERSPEICHER", resourceCulture);
            }
        }
        
        public static string BV_A1D_GEWERK_SPITZENKESSEL {
            get {
                return ResourceManager.GetString("BV_A1D_GEWERK_SPITZENKESSEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BV_A1D_MERKMAL_ keys are looked up one by one with no shared table. Adding an
        /// attribute means adding both a property here and a key in each resource file.
        /// </summary>
        public static string BV_A1D_MERKMAL_ABSCHALTPUNKT {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_ABSCHALTPUNKT", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_ANZAHL {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_ANZAHL", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_APERTURFLAECHE {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_APERTURFLAECHE", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_AZIMUT {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_AZIMUT", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_BAUART {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_BAUART", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_BESTAND {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_BESTAND", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_BETRIEBSART {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_BETRIEBSART", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_BIVALENT {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_BIVALENT", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_BRENNWERT {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_BRENNWERT", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_GESAMTVOLUMEN {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_GESAMTVOLUMEN", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_GRENZLEISTUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_GRENZLEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_HERSTELLER {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_HERSTELLER", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_KAPAZITAET {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_KOLLEKTORMODULE {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_KOLLEKTORMODULE", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_KOLLEKTORTYP {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_KOLLEKTORTYP", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_KOMPONENTE {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_KOMPONENTE", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_KUEHLLEISTUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_KUEHLLEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_LEISTUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_LEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// LEISTUNG, LEISTUNG_EL and LEISTUNG_TH are three distinct keys. A missing suffix in the
        /// literal would silently return the text of the plain LEISTUNG entry instead of null,
        /// because that key exists.
        /// </summary>
        public static string BV_A1D_MERKMAL_LEISTUNG_EL {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_LEISTUNG_EL", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_LEISTUNG_TH {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_LEISTUNG_TH", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_MODULLEISTUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_MODULLEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_MOTORTYP {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_MOTORTYP", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_NEIGUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_NEIGUNG", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_NUTZFLAECHE {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_NUTZFLAECHE", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_PV_LEISTUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_PV_LEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_PV_MODELL {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_PV_MODELL", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_REGELUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_REGELUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// RUECKLAUF and RUECKLAUFTEMP are separate keys, as are VORLAUF and VORLAUFTEMP below.
        /// Because one name is a prefix of the other, a truncated literal returns the wrong entry
        /// and raises no error.
        /// </summary>
        public static string BV_A1D_MERKMAL_RUECKLAUF {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_RUECKLAUF", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_RUECKLAUFTEMP {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_RUECKLAUFTEMP", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_SOLARANTEIL {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_SOLARANTEIL", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_SPEICHERTYP {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_SPEICHERTYP", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_SPEICHERVOLUMEN {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_SPEICHERVOLUMEN", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_SYSTEMVERLUSTE {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_SYSTEMVERLUSTE", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_TYP {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_TYP", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_VORLAUF {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_VORLAUF", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_VORLAUFTEMP {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_VORLAUFTEMP", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WAERMEBEDARF {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WAERMEQUELLE {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WAERMEQUELLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WG keys have the same prefix risk: WG on its own is a valid key, so dropping a
        /// suffix such as _EL, _GAS, _GESAMT, _OEL or _TH still returns text, just the wrong text.
        /// </summary>
        public static string BV_A1D_MERKMAL_WG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WG", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WG_EL {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WG_EL", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WG_GAS {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WG_GAS", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WG_GESAMT {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WG_GESAMT", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WG_OEL {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WG_OEL", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WG_TH {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WG_TH", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WR_NENNLEISTUNG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WR_NENNLEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WR_WG {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WR_WG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The WR_WG10, WR_WG100 and WR_WG50 keys are listed here in ordinal string order, not
        /// numeric order, so WG100 comes before WG50. Sorting the properties by number changes
        /// nothing at run time.
        /// </summary>
        public static string BV_A1D_MERKMAL_WR_WG10 {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WR_WG10", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WR_WG100 {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WR_WG100", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WR_WG50 {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WR_WG50", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_WW_BEDARF {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_WW_BEDARF", resourceCulture);
            }
        }
        
        public static string BV_A1D_MERKMAL_ZELLTECHNIK {
            get {
                return ResourceManager.GetString("BV_A1D_MERKMAL_ZELLTECHNIK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BV_A1D_NACHWEIS_ keys make up separate statement texts. Any placeholders in them are
        /// filled by the caller, and the key count here sets no order in which the statements
        /// appear.
        /// </summary>
        public static string BV_A1D_NACHWEIS_EINSPEISUNG_KWK {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_EINSPEISUNG_KWK", resourceCulture);
            }
        }
        
        public static string BV_A1D_NACHWEIS_ENERGIESTEUER {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string BV_A1D_NACHWEIS_KOPF {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_KOPF", resourceCulture);
            }
        }
        
        public static string BV_A1D_NACHWEIS_KWKG {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_KWKG", resourceCulture);
            }
        }
        
        public static string BV_A1D_NACHWEIS_KWKG_FOERDERBEGINN {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_KWKG_FOERDERBEGINN", resourceCulture);
            }
        }
        
        /// <summary>
        /// NEGATIV and UNGEPRUEFT are distinct outcome texts for the same KWKG group. A caller
        /// showing an outcome has to choose the key itself, because this class maps no result to a
        /// key.
        /// </summary>
        public static string BV_A1D_NACHWEIS_KWKG_NEGATIV {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_KWKG_NEGATIV", resourceCulture);
            }
        }
        
        public static string BV_A1D_NACHWEIS_KWKG_STICHTAG {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_KWKG_STICHTAG", resourceCulture);
            }
        }
        
        public static string BV_A1D_NACHWEIS_KWKG_UNGEPRUEFT {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_KWKG_UNGEPRUEFT", resourceCulture);
            }
        }
        
        public static string BV_A1D_NACHWEIS_NUTZUNGSGRAD {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_NUTZUNGSGRAD", resourceCulture);
            }
        }
        
        public static string BV_A1D_NACHWEIS_UNTERNEHMENSART {
            get {
                return ResourceManager.GetString("BV_A1D_NACHWEIS_UNTERNEHMENSART", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BV_AUFH_A3_ keys sit apart from the plain BV_AUFH_ keys. AUFSCHLAG and
        /// AUFSCHLAG_WERT exist under both prefixes with different key names, so swapping the
        /// prefixes returns the other entry.
        /// </summary>
        public static string BV_AUFH_A3_AUFSCHLAG_ALT_WERT {
            get {
                return ResourceManager.GetString("BV_AUFH_A3_AUFSCHLAG_ALT_WERT", resourceCulture);
            }
        }
        
        public static string BV_AUFH_A3_AUFSCHLAG_VERWENDET {
            get {
                return ResourceManager.GetString("BV_AUFH_A3_AUFSCHLAG_VERWENDET", resourceCulture);
            }
        }
        
        public static string BV_AUFH_A3_ZEIT_BEMESSEN {
            get {
                return ResourceManager.GetString("BV_AUFH_A3_ZEIT_BEMESSEN", resourceCulture);
            }
        }
        
        public static string BV_AUFH_ART {
            get {
                return ResourceManager.GetString("BV_AUFH_ART", resourceCulture);
            }
        }
        
        public static string BV_AUFH_AUFSCHLAG {
            get {
                return ResourceManager.GetString("BV_AUFH_AUFSCHLAG", resourceCulture);
            }
        }
        
        public static string BV_AUFH_AUFSCHLAG_WERT {
            get {
                return ResourceManager.GetString("BV_AUFH_AUFSCHLAG_WERT", resourceCulture);
            }
        }
        
        public static string BV_AUFH_AUSLEGUNG {
            get {
                return ResourceManager.GetString("BV_AUFH_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string BV_AUFH_AUSLEGUNGSHEIZLAST {
            get {
                return ResourceManager.GetString("BV_AUFH_AUSLEGUNGSHEIZLAST", resourceCulture);
            }
        }
        
        public static string BV_AUFH_BEGRENZT {
            get {
                return ResourceManager.GetString("BV_AUFH_BEGRENZT", resourceCulture);
            }
        }
        
        public static string BV_AUFH_HINWEISE {
            get {
                return ResourceManager.GetString("BV_AUFH_HINWEISE", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KAPPUNG {
            get {
                return ResourceManager.GetString("BV_AUFH_KAPPUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BV_AUFH_KURZ_ keys are a set of separate entries. Code that builds a key from a
        /// suffix at run time gets null for any suffix that is not one of the ones listed here.
        /// </summary>
        public static string BV_AUFH_KURZ_AUS {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_AUS", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KURZ_DATUM {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_DATUM", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KURZ_FERIEN {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_FERIEN", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KURZ_KALENDER {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_KALENDER", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KURZ_NACHT {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_NACHT", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KURZ_SAISON {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_SAISON", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KURZ_VORLAGE {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_VORLAGE", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KURZ_WOCHENENDE {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_WOCHENENDE", resourceCulture);
            }
        }
        
        public static string BV_AUFH_KURZ_ZEILE {
            get {
                return ResourceManager.GetString("BV_AUFH_KURZ_ZEILE", resourceCulture);
            }
        }
        
        public static string BV_AUFH_LAENGSTE {
            get {
                return ResourceManager.GetString("BV_AUFH_LAENGSTE", resourceCulture);
            }
        }
        
        public static string BV_AUFH_LEISTUNG {
            get {
                return ResourceManager.GetString("BV_AUFH_LEISTUNG", resourceCulture);
            }
        }
        
        public static string BV_AUFH_NACHTAUSKUEHLSTUNDEN {
            get {
                return ResourceManager.GetString("BV_AUFH_NACHTAUSKUEHLSTUNDEN", resourceCulture);
            }
        }
        
        public static string BV_AUFH_SOMMERLUEFTUNGSSTUNDEN {
            get {
                return ResourceManager.GetString("BV_AUFH_SOMMERLUEFTUNGSSTUNDEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// BV_AUFH_STUNDEN and BV_AUFH_TAGE are separate unit texts. Choosing between them is left
        /// to the caller.
        /// </summary>
        public static string BV_AUFH_STUNDEN {
            get {
                return ResourceManager.GetString("BV_AUFH_STUNDEN", resourceCulture);
            }
        }
        
        public static string BV_AUFH_TAGE {
            get {
                return ResourceManager.GetString("BV_AUFH_TAGE", resourceCulture);
            }
        }
        
        public static string BV_AUFH_UNERREICHBAR {
            get {
                return ResourceManager.GetString("BV_AUFH_UNERREICHBAR", resourceCulture);
            }
        }
        
        public static string BV_AUFH_ZEIT_MANUELL {
            get {
                return ResourceManager.GetString("BV_AUFH_ZEIT_MANUELL", resourceCulture);
            }
        }
        
        public static string BV_AUFH_ZEIT_MAX {
            get {
                return ResourceManager.GetString("BV_AUFH_ZEIT_MAX", resourceCulture);
            }
        }
        
        public static string BV_AUFH_ZUSCHLAG {
            get {
                return ResourceManager.GetString("BV_AUFH_ZUSCHLAG", resourceCulture);
            }
        }
        
        public static string BV_AUFH_ZUSTAND {
            get {
                return ResourceManager.GetString("BV_AUFH_ZUSTAND", resourceCulture);
            }
        }
        
        /// <summary>
        /// The BV_FUSSNOTE_GRUPPENREGEL_ keys nest by suffix: LEISTUNGSPREIS, then _TARIF, then
        /// _TARIF_MONAT. Each level is its own entry, and a shorter literal still finds an existing
        /// key.
        /// </summary>
        public static string BV_FUSSNOTE_GRUPPENREGEL_EMISSION {
            get {
                return ResourceManager.GetString("BV_FUSSNOTE_GRUPPENREGEL_EMISSION", resourceCulture);
            }
        }
        
        public static string BV_FUSSNOTE_GRUPPENREGEL_KOSTEN {
            get {
                return ResourceManager.GetString("BV_FUSSNOTE_GRUPPENREGEL_KOSTEN", resourceCulture);
            }
        }
        
        public static string BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS {
            get {
                return ResourceManager.GetString("BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS", resourceCulture);
            }
        }
        
        public static string BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS_TARIF {
            get {
                return ResourceManager.GetString("BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS_TARIF", resourceCulture);
            }
        }
        
        public static string BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS_TARIF_MONAT {
            get {
                return ResourceManager.GetString("BV_FUSSNOTE_GRUPPENREGEL_LEISTUNGSPREIS_TARIF_MONAT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor in this part of the class. Other keys live in other parts of
        /// the partial class Resource, so a key name must stay unique across all of those parts, or
        /// the compiler reports a duplicate member.
        /// </summary>
        public static string BV_GRUND_AUSNAHME {
            get {
                return ResourceManager.GetString("BV_GRUND_AUSNAHME", resourceCulture);
            }
        }
    }
}
