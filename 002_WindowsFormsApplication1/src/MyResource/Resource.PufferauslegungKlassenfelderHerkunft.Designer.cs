namespace WindowsFormsApplication1.MyResource {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    public partial class Resource {

        /// <summary>
        /// Each property here re-reads the resource on every access. Nothing is cached in this
        /// class, so a culture change between calls is picked up by the next read.
        /// </summary>
        public static string PAUS_A4_KAE_LADEFENSTER_VON {
            get {
                // GetString returns null when no resource with this key exists in the chosen
                // culture or any fallback culture. Callers that concatenate or format the text
                // must tolerate null.
                return ResourceManager.GetString("PAUS_A4_KAE_LADEFENSTER_VON", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_LADELEISTUNG {
            get {
                // The same lookup rules apply here as above: a missing key yields null, not an
                // exception.
                return ResourceManager.GetString("PAUS_A4_KAE_LADELEISTUNG", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_LADERSAETZE {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_LADERSAETZE", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_MITTEL {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_MITTEL", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_NACHBARSTUFEN {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_NACHBARSTUFEN", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_REIHE {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_REIHE", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_SATZZEILE {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_SATZZEILE", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_SPERRDAUER {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_SPERRDAUER", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_SPITZE {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_SPITZE", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_VOLUMEN {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_VOLUMEN", resourceCulture);
            }
        }

        public static string PAUS_A4_KAE_VORRAT {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_VORRAT", resourceCulture);
            }
        }

        public static string PAUS_A4_KEINE_LADER {
            get {
                return ResourceManager.GetString("PAUS_A4_KEINE_LADER", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_ERZEUGERLEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_ERZEUGERLEISTUNG", resourceCulture);
            }
        }

        /// <summary>
        /// This is the companion of the plain key above. The two are separate entries, so editing
        /// one text does not change the other.
        /// </summary>
        public static string PAUS_A4_KF_ERZEUGERLEISTUNG_LEER {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_ERZEUGERLEISTUNG_LEER", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_HALTETEMPERATUR {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_HALTETEMPERATUR", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_KOLLEKTORFLAECHE {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_KOLLEKTORFLAECHE", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_LADELEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_LADELEISTUNG", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_LADERLEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_LADERLEISTUNG", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_LADER_VORLAUF {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_LADER_VORLAUF", resourceCulture);
            }
        }

        /// <summary>
        /// This is a separate key from the other KF entries. A missing translation here surfaces as
        /// null only at the point where it is read.
        /// </summary>
        public static string PAUS_A4_KF_NICHT_GEPFLEGT {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_NICHT_GEPFLEGT", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_NUTZTEMPERATUR {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_NUTZTEMPERATUR", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_SCHICHTEN {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_SCHICHTEN", resourceCulture);
            }
        }

        public static string PAUS_A4_KF_ZAPFTEMPERATUR {
            get {
                return ResourceManager.GetString("PAUS_A4_KF_ZAPFTEMPERATUR", resourceCulture);
            }
        }

        public static string PAUS_A4_KLASSE {
            get {
                return ResourceManager.GetString("PAUS_A4_KLASSE", resourceCulture);
            }
        }

        /// <summary>
        /// The KLASSE entries are independent keys. Removing one from the resource file breaks only
        /// this getter's result, not the others.
        /// </summary>
        public static string PAUS_A4_KLASSE_ABGELEHNT {
            get {
                return ResourceManager.GetString("PAUS_A4_KLASSE_ABGELEHNT", resourceCulture);
            }
        }

        public static string PAUS_A4_KLASSE_ABGELEITET {
            get {
                return ResourceManager.GetString("PAUS_A4_KLASSE_ABGELEITET", resourceCulture);
            }
        }

        /// <summary>
        /// The _ZEILE suffix is part of the key name. It must stay identical to the entry in the
        /// resource file, or the lookup yields null.
        /// </summary>
        public static string PAUS_A4_KLASSE_ABGELEITET_ZEILE {
            get {
                return ResourceManager.GetString("PAUS_A4_KLASSE_ABGELEITET_ZEILE", resourceCulture);
            }
        }

        public static string PAUS_A4_KLASSE_FEST {
            get {
                return ResourceManager.GetString("PAUS_A4_KLASSE_FEST", resourceCulture);
            }
        }

        public static string PAUS_A4_KLASSE_WAHL {
            get {
                return ResourceManager.GetString("PAUS_A4_KLASSE_WAHL", resourceCulture);
            }
        }

        public static string PAUS_A4_KURVE_KAELTE {
            get {
                return ResourceManager.GetString("PAUS_A4_KURVE_KAELTE", resourceCulture);
            }
        }

        public static string PAUS_A4_KURVE_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_A4_KURVE_PROZESS", resourceCulture);
            }
        }

        public static string PAUS_A4_LADER {
            get {
                return ResourceManager.GetString("PAUS_A4_LADER", resourceCulture);
            }
        }

        public static string PAUS_A4_LADERSAETZE {
            get {
                return ResourceManager.GetString("PAUS_A4_LADERSAETZE", resourceCulture);
            }
        }

        /// <summary>
        /// The same rule applies: the key string, not the property name, decides which resource
        /// text is returned.
        /// </summary>
        public static string PAUS_A4_NACHRANG_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PAUS_A4_NACHRANG_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string PAUS_A4_NEUER_SPEICHER {
            get {
                return ResourceManager.GetString("PAUS_A4_NEUER_SPEICHER", resourceCulture);
            }
        }

        public static string PAUS_A4_PROBELAUF {
            get {
                return ResourceManager.GetString("PAUS_A4_PROBELAUF", resourceCulture);
            }
        }

        public static string PAUS_A4_PRUEFZEILE {
            get {
                return ResourceManager.GetString("PAUS_A4_PRUEFZEILE", resourceCulture);
            }
        }

        public static string PAUS_A4_ZONE_HEIZUNG {
            get {
                return ResourceManager.GetString("PAUS_A4_ZONE_HEIZUNG", resourceCulture);
            }
        }

        public static string PAUS_A4_ZONE_KAELTE {
            get {
                return ResourceManager.GetString("PAUS_A4_ZONE_KAELTE", resourceCulture);
            }
        }

        public static string PAUS_A4_ZONE_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_A4_ZONE_PROZESS", resourceCulture);
            }
        }

        public static string PAUS_ABLAUF {
            get {
                return ResourceManager.GetString("PAUS_ABLAUF", resourceCulture);
            }
        }

        public static string PAUS_ANLAGENVOLUMEN {
            get {
                return ResourceManager.GetString("PAUS_ANLAGENVOLUMEN", resourceCulture);
            }
        }

        /// <summary>
        /// Like the other _LEER keys, this is read independently of its base key
        /// PAUS_ANLAGENVOLUMEN. Both must exist in the resource file.
        /// </summary>
        public static string PAUS_ANLAGENVOLUMEN_LEER {
            get {
                return ResourceManager.GetString("PAUS_ANLAGENVOLUMEN_LEER", resourceCulture);
            }
        }

        public static string PAUS_AN_PRAXISGRENZE {
            get {
                return ResourceManager.GetString("PAUS_AN_PRAXISGRENZE", resourceCulture);
            }
        }

        public static string PAUS_AUSLEGEN_VERWIRFT {
            get {
                return ResourceManager.GetString("PAUS_AUSLEGEN_VERWIRFT", resourceCulture);
            }
        }

        public static string PAUS_BAND {
            get {
                return ResourceManager.GetString("PAUS_BAND", resourceCulture);
            }
        }

        public static string PAUS_BAND_WP {
            get {
                return ResourceManager.GetString("PAUS_BAND_WP", resourceCulture);
            }
        }

        public static string PAUS_BAUFORM_KOMBI {
            get {
                return ResourceManager.GetString("PAUS_BAUFORM_KOMBI", resourceCulture);
            }
        }

        public static string PAUS_BAUFORM_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_BAUFORM_PUFFER", resourceCulture);
            }
        }

        /// <summary>
        /// The _ZEILE suffix is part of the key. Keep it in sync with the resource file when
        /// renaming.
        /// </summary>
        public static string PAUS_BERICHT_NA_ZEILE {
            get {
                return ResourceManager.GetString("PAUS_BERICHT_NA_ZEILE", resourceCulture);
            }
        }

        public static string PAUS_BEZEICHNER {
            get {
                return ResourceManager.GetString("PAUS_BEZEICHNER", resourceCulture);
            }
        }

        public static string PAUS_BEZEICHNER_MUSTER {
            get {
                return ResourceManager.GetString("PAUS_BEZEICHNER_MUSTER", resourceCulture);
            }
        }

        public static string PAUS_BTN_AUSLEGEN {
            get {
                return ResourceManager.GetString("PAUS_BTN_AUSLEGEN", resourceCulture);
            }
        }

        public static string PAUS_BTN_KONFIG {
            get {
                return ResourceManager.GetString("PAUS_BTN_KONFIG", resourceCulture);
            }
        }

        public static string PAUS_BTN_SPEICHERN {
            get {
                return ResourceManager.GetString("PAUS_BTN_SPEICHERN", resourceCulture);
            }
        }

        public static string PAUS_BTN_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("PAUS_BTN_UEBERNEHMEN", resourceCulture);
            }
        }

        public static string PAUS_DECKUNGSZIEL {
            get {
                return ResourceManager.GetString("PAUS_DECKUNGSZIEL", resourceCulture);
            }
        }

        public static string PAUS_DELTA_TB {
            get {
                return ResourceManager.GetString("PAUS_DELTA_TB", resourceCulture);
            }
        }

        public static string PAUS_EINHEIT_JE_TAG {
            get {
                return ResourceManager.GetString("PAUS_EINHEIT_JE_TAG", resourceCulture);
            }
        }

        public static string PAUS_EINSTIEG_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("PAUS_EINSTIEG_BRAUCHWASSER", resourceCulture);
            }
        }

        public static string PAUS_EINSTIEG_KONFIG {
            get {
                return ResourceManager.GetString("PAUS_EINSTIEG_KONFIG", resourceCulture);
            }
        }

        public static string PAUS_EINSTIEG_VERWALTUNG {
            get {
                return ResourceManager.GetString("PAUS_EINSTIEG_VERWALTUNG", resourceCulture);
            }
        }

        public static string PAUS_EINSTIEG_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("PAUS_EINSTIEG_ZAPFPROFIL", resourceCulture);
            }
        }

        public static string PAUS_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_EMPFEHLUNG", resourceCulture);
            }
        }

        /// <summary>
        /// This is a separate entry from PAUS_EMPFEHLUNG, so a translation update must touch both
        /// keys if both texts change.
        /// </summary>
        public static string PAUS_EMPFEHLUNG_ZEILE {
            get {
                return ResourceManager.GetString("PAUS_EMPFEHLUNG_ZEILE", resourceCulture);
            }
        }

        public static string PAUS_ERGEBNIS_LEER {
            get {
                return ResourceManager.GetString("PAUS_ERGEBNIS_LEER", resourceCulture);
            }
        }

        public static string PAUS_ERZEUGER_KEINER {
            get {
                return ResourceManager.GetString("PAUS_ERZEUGER_KEINER", resourceCulture);
            }
        }

        public static string PAUS_EXPERTENWEG {
            get {
                return ResourceManager.GetString("PAUS_EXPERTENWEG", resourceCulture);
            }
        }

        public static string PAUS_FAUSTWERT {
            get {
                return ResourceManager.GetString("PAUS_FAUSTWERT", resourceCulture);
            }
        }

        public static string PAUS_FEHLER_RECHNEN {
            get {
                return ResourceManager.GetString("PAUS_FEHLER_RECHNEN", resourceCulture);
            }
        }

        public static string PAUS_FEHLER_START {
            get {
                return ResourceManager.GetString("PAUS_FEHLER_START", resourceCulture);
            }
        }

        /// <summary>
        /// This key mixes English words into an otherwise German naming scheme. It is still looked
        /// up verbatim, so do not translate the literal.
        /// </summary>
        public static string PAUS_FIXED_SPEED {
            get {
                return ResourceManager.GetString("PAUS_FIXED_SPEED", resourceCulture);
            }
        }

        public static string PAUS_GERAETETYP {
            get {
                return ResourceManager.GetString("PAUS_GERAETETYP", resourceCulture);
            }
        }

        public static string PAUS_GEREGELT {
            get {
                return ResourceManager.GetString("PAUS_GEREGELT", resourceCulture);
            }
        }

        public static string PAUS_GESPEICHERTE_AUSLEGUNG {
            get {
                return ResourceManager.GetString("PAUS_GESPEICHERTE_AUSLEGUNG", resourceCulture);
            }
        }

        /// <summary>
        /// The PAUS_GRUND_ keys are distinct resources. Each getter fails on its own (returns null)
        /// if its entry is absent.
        /// </summary>
        public static string PAUS_GRUND_BEZEICHNER {
            get {
                return ResourceManager.GetString("PAUS_GRUND_BEZEICHNER", resourceCulture);
            }
        }

        public static string PAUS_GRUND_KEINE_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_GRUND_KEINE_EMPFEHLUNG", resourceCulture);
            }
        }

        public static string PAUS_GRUND_SCHREIBFEHLER {
            get {
                return ResourceManager.GetString("PAUS_GRUND_SCHREIBFEHLER", resourceCulture);
            }
        }

        public static string PAUS_GRUND_SPEICHERN {
            get {
                return ResourceManager.GetString("PAUS_GRUND_SPEICHERN", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_ERZEUGER {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_ERZEUGER", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_KENNZAHLEN {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_KENNZAHLEN", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_KLASSE {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_KLASSE", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_REIHEN {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_REIHEN", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_SPERRE {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_SPERRE", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_TEMPERATUR {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_TEMPERATUR", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_UEBERGABE {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_UEBERGABE", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_UEBERNAHME {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_UEBERNAHME", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_VORLAGE {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_VORLAGE", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_WARNUNGEN {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_WARNUNGEN", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_ZAPF {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_ZAPF", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_ZIELE {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_ZIELE", resourceCulture);
            }
        }

        public static string PAUS_GRUPPE_ZONEN {
            get {
                return ResourceManager.GetString("PAUS_GRUPPE_ZONEN", resourceCulture);
            }
        }

        public static string PAUS_HEIZGRENZE {
            get {
                return ResourceManager.GetString("PAUS_HEIZGRENZE", resourceCulture);
            }
        }

        public static string PAUS_HEIZLAST {
            get {
                return ResourceManager.GetString("PAUS_HEIZLAST", resourceCulture);
            }
        }

        /// <summary>
        /// This is paired with PAUS_HEIZLAST above. The two are separate keys, and both must be
        /// present for every shipped culture or the fallback culture.
        /// </summary>
        public static string PAUS_HEIZLAST_LEER {
            get {
                return ResourceManager.GetString("PAUS_HEIZLAST_LEER", resourceCulture);
            }
        }

        public static string PAUS_HERK_ANLAGENVOLUMEN {
            get {
                return ResourceManager.GetString("PAUS_HERK_ANLAGENVOLUMEN", resourceCulture);
            }
        }

        public static string PAUS_HERK_AUFHEIZ_KEINE {
            get {
                return ResourceManager.GetString("PAUS_HERK_AUFHEIZ_KEINE", resourceCulture);
            }
        }

        /// <summary>
        /// The digits and letters in this key are part of the name and are matched exactly by
        /// ResourceManager.
        /// </summary>
        public static string PAUS_HERK_AUFHEIZ_KP3 {
            get {
                return ResourceManager.GetString("PAUS_HERK_AUFHEIZ_KP3", resourceCulture);
            }
        }

        public static string PAUS_HERK_BAND {
            get {
                return ResourceManager.GetString("PAUS_HERK_BAND", resourceCulture);
            }
        }

        /// <summary>
        /// Short key suffixes such as D1 and D2 differ by one character, so a copy-paste slip here
        /// silently reads the neighbouring text instead of failing.
        /// </summary>
        public static string PAUS_HERK_D1 {
            get {
                return ResourceManager.GetString("PAUS_HERK_D1", resourceCulture);
            }
        }

        public static string PAUS_HERK_D2 {
            get {
                return ResourceManager.GetString("PAUS_HERK_D2", resourceCulture);
            }
        }

        public static string PAUS_HERK_ERZEUGER {
            get {
                return ResourceManager.GetString("PAUS_HERK_ERZEUGER", resourceCulture);
            }
        }

        public static string PAUS_HERK_ERZEUGER_GEREGELT {
            get {
                return ResourceManager.GetString("PAUS_HERK_ERZEUGER_GEREGELT", resourceCulture);
            }
        }

        public static string PAUS_HERK_ERZEUGER_HEIZSTAB {
            get {
                return ResourceManager.GetString("PAUS_HERK_ERZEUGER_HEIZSTAB", resourceCulture);
            }
        }

        public static string PAUS_HERK_ERZEUGER_SUMME {
            get {
                return ResourceManager.GetString("PAUS_HERK_ERZEUGER_SUMME", resourceCulture);
            }
        }

        public static string PAUS_HERK_ERZEUGER_VORLAUF {
            get {
                return ResourceManager.GetString("PAUS_HERK_ERZEUGER_VORLAUF", resourceCulture);
            }
        }

        public static string PAUS_HERK_ERZEUGER_VORLAUF_KEINE {
            get {
                return ResourceManager.GetString("PAUS_HERK_ERZEUGER_VORLAUF_KEINE", resourceCulture);
            }
        }

        public static string PAUS_HERK_FRISCHWASSER {
            get {
                return ResourceManager.GetString("PAUS_HERK_FRISCHWASSER", resourceCulture);
            }
        }

        public static string PAUS_HERK_HALTETEMP_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_HERK_HALTETEMP_PUFFER", resourceCulture);
            }
        }

        public static string PAUS_HERK_HALTETEMP_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_HALTETEMP_VORGABE", resourceCulture);
            }
        }

        public static string PAUS_HERK_HEIZGRENZE_LEER {
            get {
                return ResourceManager.GetString("PAUS_HERK_HEIZGRENZE_LEER", resourceCulture);
            }
        }

        public static string PAUS_HERK_HEIZLAST_REIHE {
            get {
                return ResourceManager.GetString("PAUS_HERK_HEIZLAST_REIHE", resourceCulture);
            }
        }

        public static string PAUS_HERK_IEA {
            get {
                return ResourceManager.GetString("PAUS_HERK_IEA", resourceCulture);
            }
        }

        /// <summary>
        /// This starts the K-numbered keys. K1, K10, K11 and K12 sort together alphabetically, but
        /// the lookup uses the full literal, so K1 never matches K10.
        /// </summary>
        public static string PAUS_HERK_K1 {
            get {
                return ResourceManager.GetString("PAUS_HERK_K1", resourceCulture);
            }
        }

        public static string PAUS_HERK_K10 {
            get {
                return ResourceManager.GetString("PAUS_HERK_K10", resourceCulture);
            }
        }

        public static string PAUS_HERK_K11 {
            get {
                return ResourceManager.GetString("PAUS_HERK_K11", resourceCulture);
            }
        }

        /// <summary>
        /// This is a distinct key from PAUS_HERK_K11. Both can exist side by side, and each is read
        /// on its own.
        /// </summary>
        public static string PAUS_HERK_K11_KATALOG {
            get {
                return ResourceManager.GetString("PAUS_HERK_K11_KATALOG", resourceCulture);
            }
        }

        public static string PAUS_HERK_K12 {
            get {
                return ResourceManager.GetString("PAUS_HERK_K12", resourceCulture);
            }
        }

        public static string PAUS_HERK_K2 {
            get {
                return ResourceManager.GetString("PAUS_HERK_K2", resourceCulture);
            }
        }

        public static string PAUS_HERK_K3 {
            get {
                return ResourceManager.GetString("PAUS_HERK_K3", resourceCulture);
            }
        }

        public static string PAUS_HERK_K4 {
            get {
                return ResourceManager.GetString("PAUS_HERK_K4", resourceCulture);
            }
        }

        /// <summary>
        /// The E suffix makes this a different key from PAUS_HERK_K4. A typo that drops it would
        /// return the K4 text rather than null.
        /// </summary>
        public static string PAUS_HERK_K4E {
            get {
                return ResourceManager.GetString("PAUS_HERK_K4E", resourceCulture);
            }
        }

        public static string PAUS_HERK_K9 {
            get {
                return ResourceManager.GetString("PAUS_HERK_K9", resourceCulture);
            }
        }

        /// <summary>
        /// The same rule as for K4E: PAUS_HERK_K9E and PAUS_HERK_K9 are separate entries.
        /// </summary>
        public static string PAUS_HERK_K9E {
            get {
                return ResourceManager.GetString("PAUS_HERK_K9E", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_BETRIEB {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_BETRIEB", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_KAPAZITAET {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_KAPAZITAET", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_KAPAZITAET_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_KAPAZITAET_VORGABE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_KUEHLTAGE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_KUEHLTAGE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_LADEFENSTER {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_LADEFENSTER", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_REIHE_GEBUNDEN {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_REIHE_GEBUNDEN", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_REIHE_KEINE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_REIHE_KEINE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_REIHE_PROJEKT {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_REIHE_PROJEKT", resourceCulture);
            }
        }

        /// <summary>
        /// This is a separate key from PAUS_HERK_KAE_REIHE_PROJEKT. Long names that share a prefix
        /// make it easy to wire the wrong one.
        /// </summary>
        public static string PAUS_HERK_KAE_REIHE_PROJEKT_MEHRFACH {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_REIHE_PROJEKT_MEHRFACH", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_SCHWELLE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_SCHWELLE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_SCHWELLE_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_SCHWELLE_VORGABE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_SPREIZUNG_UEBERGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_SPREIZUNG_UEBERGABE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KAE_SPREIZUNG_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KAE_SPREIZUNG_VORGABE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KATALOG_KAELTE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KATALOG_KAELTE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KATALOG_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_HERK_KATALOG_PUFFER", resourceCulture);
            }
        }

        public static string PAUS_HERK_KATALOG_SOLAR {
            get {
                return ResourceManager.GetString("PAUS_HERK_KATALOG_SOLAR", resourceCulture);
            }
        }

        public static string PAUS_HERK_KATALOG_TRINKWASSER {
            get {
                return ResourceManager.GetString("PAUS_HERK_KATALOG_TRINKWASSER", resourceCulture);
            }
        }

        public static string PAUS_HERK_KATALOG_TRINKWASSER_SOLAR {
            get {
                return ResourceManager.GetString("PAUS_HERK_KATALOG_TRINKWASSER_SOLAR", resourceCulture);
            }
        }

        public static string PAUS_HERK_KATALOG_WP_MINDEST {
            get {
                return ResourceManager.GetString("PAUS_HERK_KATALOG_WP_MINDEST", resourceCulture);
            }
        }

        public static string PAUS_HERK_KESSEL_EIN_AUS {
            get {
                return ResourceManager.GetString("PAUS_HERK_KESSEL_EIN_AUS", resourceCulture);
            }
        }

        public static string PAUS_HERK_KESSEL_MINDEST_GEPFLEGT {
            get {
                return ResourceManager.GetString("PAUS_HERK_KESSEL_MINDEST_GEPFLEGT", resourceCulture);
            }
        }

        public static string PAUS_HERK_KESSEL_MINDEST_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KESSEL_MINDEST_VORGABE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KESSEL_MODULIERT {
            get {
                return ResourceManager.GetString("PAUS_HERK_KESSEL_MODULIERT", resourceCulture);
            }
        }

        /// <summary>
        /// The KK keys are separate from the K keys above despite the shared prefix. The lookup
        /// compares whole strings only.
        /// </summary>
        public static string PAUS_HERK_KK1 {
            get {
                return ResourceManager.GetString("PAUS_HERK_KK1", resourceCulture);
            }
        }

        public static string PAUS_HERK_KK2 {
            get {
                return ResourceManager.GetString("PAUS_HERK_KK2", resourceCulture);
            }
        }

        public static string PAUS_HERK_KK3 {
            get {
                return ResourceManager.GetString("PAUS_HERK_KK3", resourceCulture);
            }
        }

        /// <summary>
        /// The underscore in 4_6 is part of the key. It must match the resource entry exactly.
        /// </summary>
        public static string PAUS_HERK_KK4_6 {
            get {
                return ResourceManager.GetString("PAUS_HERK_KK4_6", resourceCulture);
            }
        }

        public static string PAUS_HERK_KLASSE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KLASSE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KLASSEN_NEU {
            get {
                return ResourceManager.GetString("PAUS_HERK_KLASSEN_NEU", resourceCulture);
            }
        }

        public static string PAUS_HERK_KLASSEN_NEU_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_HERK_KLASSEN_NEU_PROZESS", resourceCulture);
            }
        }

        public static string PAUS_HERK_KLASSEN_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_HERK_KLASSEN_PUFFER", resourceCulture);
            }
        }

        public static string PAUS_HERK_KOLLEKTOR {
            get {
                return ResourceManager.GetString("PAUS_HERK_KOLLEKTOR", resourceCulture);
            }
        }

        public static string PAUS_HERK_KOMBI_OBEN {
            get {
                return ResourceManager.GetString("PAUS_HERK_KOMBI_OBEN", resourceCulture);
            }
        }

        public static string PAUS_HERK_KURVE {
            get {
                return ResourceManager.GetString("PAUS_HERK_KURVE", resourceCulture);
            }
        }

        public static string PAUS_HERK_KV {
            get {
                return ResourceManager.GetString("PAUS_HERK_KV", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_ERSTER {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_ERSTER", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_KAELTEFOLGE {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_KAELTEFOLGE", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_KAELTE_KEINER {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_KAELTE_KEINER", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_KASKADE {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_KASKADE", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_KEINER {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_KEINER", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_LIEFERZEILEN {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_LIEFERZEILEN", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_MAXIMUM {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_MAXIMUM", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_SATZ {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_SATZ", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_VORLAUF {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_VORLAUF", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_VORLAUF_KEINE {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_VORLAUF_KEINE", resourceCulture);
            }
        }

        public static string PAUS_HERK_LADER_ZUORDNUNG {
            get {
                return ResourceManager.GetString("PAUS_HERK_LADER_ZUORDNUNG", resourceCulture);
            }
        }

        public static string PAUS_HERK_NACHBARSTUFEN {
            get {
                return ResourceManager.GetString("PAUS_HERK_NACHBARSTUFEN", resourceCulture);
            }
        }

        /// <summary>
        /// This is one of two PAUS_HERK_NENNINHALTE_ keys. Each getter reads only its own entry,
        /// and a missing one yields null.
        /// </summary>
        public static string PAUS_HERK_NENNINHALTE_OHNE_KATALOG {
            get {
                return ResourceManager.GetString("PAUS_HERK_NENNINHALTE_OHNE_KATALOG", resourceCulture);
            }
        }

        public static string PAUS_HERK_NENNINHALTE_PARAMETER {
            get {
                return ResourceManager.GetString("PAUS_HERK_NENNINHALTE_PARAMETER", resourceCulture);
            }
        }
    }
}
