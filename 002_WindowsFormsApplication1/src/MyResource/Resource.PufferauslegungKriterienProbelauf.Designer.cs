namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each property looks its text up on every read, so a change of resourceCulture takes
        /// effect on the next access without reloading anything. The key string must match the
        /// entry name in the resource file exactly, including case. If it does not, GetString
        /// returns null instead of throwing, and the interface shows an empty text.
        /// </summary>
        public static string PAUS_KLASSE_HERK_TYP {
            get {
                // When no entry exists for the requested culture, ResourceManager falls back
                // through the parent cultures to the neutral resources. A key missing from a
                // localized file therefore shows the neutral text, and a key missing everywhere
                // yields null.
                return ResourceManager.GetString("PAUS_KLASSE_HERK_TYP", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key string are kept identical throughout this class. Renaming
        /// one without the other compiles without error but breaks the lookup at run time.
        /// </summary>
        public static string PAUS_KLASSE_HERK_UEBERGEBEN {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_UEBERGEBEN", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HERK_UEBERSTEUERT {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_UEBERSTEUERT", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HERK_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HERK_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_KAELTE_FOLGT {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_KAELTE_FOLGT", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_KAELTE_QUELLE {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_KAELTE_QUELLE", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_KAELTE_SOLE {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_KAELTE_SOLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Callers that concatenate or format this text should allow for a null result when the key
        /// is absent.
        /// </summary>
        public static string PAUS_KLASSE_LEER {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_LEER", resourceCulture);
            }
        }
        
        public static string PAUS_KLASSE_PROZESS {
            get {
                return ResourceManager.GetString("PAUS_KLASSE_PROZESS", resourceCulture);
            }
        }
        
        public static string PAUS_KONTEXT_NEU {
            get {
                return ResourceManager.GetString("PAUS_KONTEXT_NEU", resourceCulture);
            }
        }
        
        public static string PAUS_KONTEXT_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_KONTEXT_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_KRITERIEN_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_KRITERIEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_AN {
            get {
                return ResourceManager.GetString("PAUS_KRIT_AN", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_AUS {
            get {
                return ResourceManager.GetString("PAUS_KRIT_AUS", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_BEMESSEND {
            get {
                return ResourceManager.GetString("PAUS_KRIT_BEMESSEND", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_BRAUCHWASSER {
            get {
                return ResourceManager.GetString("PAUS_KRIT_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_B_FRISCHWASSER {
            get {
                return ResourceManager.GetString("PAUS_KRIT_B_FRISCHWASSER", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_B_SPEICHER {
            get {
                return ResourceManager.GetString("PAUS_KRIT_B_SPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        /// Keys such as D1, D2, K1 and KV are looked up as they stand. Their meaning lives only in
        /// the resource entries and in the code that reads them.
        /// </summary>
        public static string PAUS_KRIT_D1 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_D1", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_D2 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_D2", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_K1 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K1", resourceCulture);
            }
        }
        
        /// <summary>
        /// The K keys are not numbered consecutively, so no loop can build key names from an index
        /// without missing or failing lookups. Each text has its own property for that reason.
        /// </summary>
        public static string PAUS_KRIT_K10 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K10", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_K12 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K12", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_K2 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K2", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_K3 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K3", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_K4 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K4", resourceCulture);
            }
        }
        
        /// <summary>
        /// K4E and K9E are separate keys from K4 and K9. Each one needs its own entry in every
        /// resource file.
        /// </summary>
        public static string PAUS_KRIT_K4E {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K4E", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_K9 {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K9", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_K9E {
            get {
                return ResourceManager.GetString("PAUS_KRIT_K9E", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_KV {
            get {
                return ResourceManager.GetString("PAUS_KRIT_KV", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_NICHT_GUELTIG {
            get {
                return ResourceManager.GetString("PAUS_KRIT_NICHT_GUELTIG", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_NOCH_NICHT {
            get {
                return ResourceManager.GetString("PAUS_KRIT_NOCH_NICHT", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_PS {
            get {
                return ResourceManager.GetString("PAUS_KRIT_PS", resourceCulture);
            }
        }
        
        /// <summary>
        /// GetString with a culture argument does not change the thread's interface culture. It
        /// only selects which resources are read for this one call.
        /// </summary>
        public static string PAUS_KRIT_RECHENWEG {
            get {
                return ResourceManager.GetString("PAUS_KRIT_RECHENWEG", resourceCulture);
            }
        }
        
        public static string PAUS_KRIT_SV {
            get {
                return ResourceManager.GetString("PAUS_KRIT_SV", resourceCulture);
            }
        }
        
        /// <summary>
        /// Texts used as format patterns keep their placeholders inside the resource entry. A
        /// translation that drops or renumbers a placeholder fails only when the formatting code
        /// runs, not when the text is looked up.
        /// </summary>
        public static string PAUS_KURVE_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_KURVE_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_KEIN_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("PAUS_KURVE_KEIN_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_OHNE_LADELEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_KURVE_OHNE_LADELEISTUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_OHNE_REIHE {
            get {
                return ResourceManager.GetString("PAUS_KURVE_OHNE_REIHE", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_PROZESS_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_KURVE_PROZESS_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_SPALTE_ANTEIL {
            get {
                return ResourceManager.GetString("PAUS_KURVE_SPALTE_ANTEIL", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_SPALTE_LAUFZEIT {
            get {
                return ResourceManager.GetString("PAUS_KURVE_SPALTE_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_SPALTE_LEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_KURVE_SPALTE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_SPALTE_VOLUMEN {
            get {
                return ResourceManager.GetString("PAUS_KURVE_SPALTE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PAUS_KURVE_TITEL {
            get {
                return ResourceManager.GetString("PAUS_KURVE_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KZ keys are separate entries from the similarly named QUELLE and SPALTE keys.
        /// Editing one does not change the others.
        /// </summary>
        public static string PAUS_KZ_AUS_KATALOG {
            get {
                return ResourceManager.GetString("PAUS_KZ_AUS_KATALOG", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_EXTRAPOLIERT {
            get {
                return ResourceManager.GetString("PAUS_KZ_EXTRAPOLIERT", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_FAUSTWERT {
            get {
                return ResourceManager.GetString("PAUS_KZ_FAUSTWERT", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_JE_PERSON {
            get {
                return ResourceManager.GetString("PAUS_KZ_JE_PERSON", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_KAPAZITAET {
            get {
                return ResourceManager.GetString("PAUS_KZ_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_KLASSE_C {
            get {
                return ResourceManager.GetString("PAUS_KZ_KLASSE_C", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_NUTZANTEIL {
            get {
                return ResourceManager.GetString("PAUS_KZ_NUTZANTEIL", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_SCHICHTEN {
            get {
                return ResourceManager.GetString("PAUS_KZ_SCHICHTEN", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_STARTS_JAHR {
            get {
                return ResourceManager.GetString("PAUS_KZ_STARTS_JAHR", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_STARTS_TAG {
            get {
                return ResourceManager.GetString("PAUS_KZ_STARTS_TAG", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_VERLUST_JAHR {
            get {
                return ResourceManager.GetString("PAUS_KZ_VERLUST_JAHR", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_VERLUST_TAG {
            get {
                return ResourceManager.GetString("PAUS_KZ_VERLUST_TAG", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_VERLUST_WK {
            get {
                return ResourceManager.GetString("PAUS_KZ_VERLUST_WK", resourceCulture);
            }
        }
        
        public static string PAUS_KZ_ZONENANTEIL {
            get {
                return ResourceManager.GetString("PAUS_KZ_ZONENANTEIL", resourceCulture);
            }
        }
        
        public static string PAUS_LADERSATZ_BEMESSEND {
            get {
                return ResourceManager.GetString("PAUS_LADERSATZ_BEMESSEND", resourceCulture);
            }
        }
        
        public static string PAUS_LADERSATZ_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_LADERSATZ_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string PAUS_LADERSATZ_OHNE_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_LADERSATZ_OHNE_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_LADERSATZ_OHNE_REIHE {
            get {
                return ResourceManager.GetString("PAUS_LADERSATZ_OHNE_REIHE", resourceCulture);
            }
        }
        
        public static string PAUS_LADERSATZ_OHNE_REIHE_BEMESSEND {
            get {
                return ResourceManager.GetString("PAUS_LADERSATZ_OHNE_REIHE_BEMESSEND", resourceCulture);
            }
        }
        
        /// <summary>
        /// Label texts like this one are read when a control is filled. A culture switch after that
        /// point only shows up once the control reads the property again.
        /// </summary>
        public static string PAUS_LBL_SPERRPROFIL_SCHREIBEN {
            get {
                return ResourceManager.GetString("PAUS_LBL_SPERRPROFIL_SCHREIBEN", resourceCulture);
            }
        }
        
        public static string PAUS_LEER_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_LEER_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_MELDUNG_GESPEICHERT {
            get {
                return ResourceManager.GetString("PAUS_MELDUNG_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PAUS_MELDUNG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("PAUS_MELDUNG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string PAUS_MINDESTLAUFZEIT {
            get {
                return ResourceManager.GetString("PAUS_MINDESTLAUFZEIT", resourceCulture);
            }
        }
        
        public static string PAUS_MINDESTLEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_MINDESTLEISTUNG", resourceCulture);
            }
        }
        
        public static string PAUS_NA_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_NA_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string PAUS_NA_ERKLAERUNG {
            get {
                return ResourceManager.GetString("PAUS_NA_ERKLAERUNG", resourceCulture);
            }
        }
        
        public static string PAUS_NA_GRUPPE {
            get {
                return ResourceManager.GetString("PAUS_NA_GRUPPE", resourceCulture);
            }
        }
        
        public static string PAUS_NA_KNOPF {
            get {
                return ResourceManager.GetString("PAUS_NA_KNOPF", resourceCulture);
            }
        }
        
        public static string PAUS_NA_OHNE_REIHE {
            get {
                return ResourceManager.GetString("PAUS_NA_OHNE_REIHE", resourceCulture);
            }
        }
        
        public static string PAUS_NA_SPALTE_DECKUNG {
            get {
                return ResourceManager.GetString("PAUS_NA_SPALTE_DECKUNG", resourceCulture);
            }
        }
        
        public static string PAUS_NA_SPALTE_JAZ {
            get {
                return ResourceManager.GetString("PAUS_NA_SPALTE_JAZ", resourceCulture);
            }
        }
        
        public static string PAUS_NA_SPALTE_MEHR {
            get {
                return ResourceManager.GetString("PAUS_NA_SPALTE_MEHR", resourceCulture);
            }
        }
        
        public static string PAUS_NA_SPALTE_STARTS {
            get {
                return ResourceManager.GetString("PAUS_NA_SPALTE_STARTS", resourceCulture);
            }
        }
        
        public static string PAUS_NA_SPALTE_STUFE {
            get {
                return ResourceManager.GetString("PAUS_NA_SPALTE_STUFE", resourceCulture);
            }
        }
        
        public static string PAUS_NA_SPALTE_VERLUST {
            get {
                return ResourceManager.GetString("PAUS_NA_SPALTE_VERLUST", resourceCulture);
            }
        }
        
        public static string PAUS_NA_SPALTE_VOLUMEN {
            get {
                return ResourceManager.GetString("PAUS_NA_SPALTE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PAUS_NA_STAND {
            get {
                return ResourceManager.GetString("PAUS_NA_STAND", resourceCulture);
            }
        }
        
        public static string PAUS_NEU_RECHNEN {
            get {
                return ResourceManager.GetString("PAUS_NEU_RECHNEN", resourceCulture);
            }
        }
        
        public static string PAUS_NP_BEHERBERGUNG {
            get {
                return ResourceManager.GetString("PAUS_NP_BEHERBERGUNG", resourceCulture);
            }
        }
        
        public static string PAUS_NP_BUERO_SCHULE {
            get {
                return ResourceManager.GetString("PAUS_NP_BUERO_SCHULE", resourceCulture);
            }
        }
        
        public static string PAUS_NP_GEWERBE {
            get {
                return ResourceManager.GetString("PAUS_NP_GEWERBE", resourceCulture);
            }
        }
        
        public static string PAUS_NP_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_NP_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_NP_PFLEGE {
            get {
                return ResourceManager.GetString("PAUS_NP_PFLEGE", resourceCulture);
            }
        }
        
        public static string PAUS_NP_WOHNEN {
            get {
                return ResourceManager.GetString("PAUS_NP_WOHNEN", resourceCulture);
            }
        }
        
        public static string PAUS_NUTZANTEIL_TEXT {
            get {
                return ResourceManager.GetString("PAUS_NUTZANTEIL_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_NUTZUNGSPROFIL {
            get {
                return ResourceManager.GetString("PAUS_NUTZUNGSPROFIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each trial-run text is an independent entry. Adding a new one means adding the resource
        /// entry and a matching property together.
        /// </summary>
        public static string PAUS_PROBELAUF_AUS_REIHE {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_AUS_REIHE", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_BEREITSCHAFT {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_BEREITSCHAFT", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_DECKUNG {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_DECKUNG", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_ERKLAERUNG {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_ERKLAERUNG", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_FEHLER {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_FEHLER", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_FUELLSTAND {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_GRUPPE {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_GRUPPE", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_KAE_ENTLADUNG {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_KAE_ENTLADUNG", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_KAE_FAHRPLAN {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_KAE_FAHRPLAN", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_KAE_LADUNG {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_KAE_LADUNG", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_KAE_STARTS {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_KAE_STARTS", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_KEIN_LAUF {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_KEIN_LAUF", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_KNOPF {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_KNOPF", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_LAEUFT {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_LAEUFT", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_MAX {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_MAX", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_MIN {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_MIN", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_MITTEL {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_MITTEL", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_MONAT {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_MONAT", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_NEU {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_NEU", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_OHNE_EMPFEHLUNG {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_OHNE_EMPFEHLUNG", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_OHNE_FUELLSTAND {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_OHNE_FUELLSTAND", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_PUFFER_FEHLT {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_PUFFER_FEHLT", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_SPALTE_AUSLEGUNG {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_SPALTE_AUSLEGUNG", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_SPALTE_GROESSE {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_SPALTE_GROESSE", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_SPALTE_LAUF {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_SPALTE_LAUF", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_STAND {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_STAND", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_STARTS_JAHR {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_STARTS_JAHR", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_TWS_SPERRE {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_TWS_SPERRE", resourceCulture);
            }
        }
        
        public static string PAUS_PROBELAUF_WOCHE {
            get {
                return ResourceManager.GetString("PAUS_PROBELAUF_WOCHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The QUELLE texts are looked up separately, so a source label shown beside a value comes
        /// from whichever key the caller picks. Nothing in this class ties a key to any particular
        /// data source.
        /// </summary>
        public static string PAUS_QUELLE_GEBAEUDE {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_GESPEICHERT {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_GESPEICHERT", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_KASKADE {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_KASKADE", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_KATALOG {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_KATALOG", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_PARAMETER {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_PARAMETER", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_PROJEKT {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_PROJEKT", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_PUFFER {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_PUFFER", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_REIHE {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_REIHE", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_SITZUNG {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_SITZUNG", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_TEILLAST {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_TEILLAST", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_UEBERGEBEN {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_UEBERGEBEN", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_UEBERSCHRIEBEN {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_UEBERSCHRIEBEN", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_VORGABE {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_VORGABE", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_VORLAGE {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_VORLAGE", resourceCulture);
            }
        }
        
        public static string PAUS_QUELLE_ZAPFPROFIL {
            get {
                return ResourceManager.GetString("PAUS_QUELLE_ZAPFPROFIL", resourceCulture);
            }
        }
        
        public static string PAUS_RECHNEN {
            get {
                return ResourceManager.GetString("PAUS_RECHNEN", resourceCulture);
            }
        }
        
        public static string PAUS_REIHEN_FEHLER {
            get {
                return ResourceManager.GetString("PAUS_REIHEN_FEHLER", resourceCulture);
            }
        }
        
        public static string PAUS_REIHEN_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_REIHEN_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_SCHRITT_ANLAGE {
            get {
                return ResourceManager.GetString("PAUS_SCHRITT_ANLAGE", resourceCulture);
            }
        }
        
        public static string PAUS_SCHRITT_BEDARF {
            get {
                return ResourceManager.GetString("PAUS_SCHRITT_BEDARF", resourceCulture);
            }
        }
        
        public static string PAUS_SCHRITT_ERGEBNIS {
            get {
                return ResourceManager.GetString("PAUS_SCHRITT_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string PAUS_SCHRITT_KRITERIEN {
            get {
                return ResourceManager.GetString("PAUS_SCHRITT_KRITERIEN", resourceCulture);
            }
        }
        
        public static string PAUS_SCHWELLEN {
            get {
                return ResourceManager.GetString("PAUS_SCHWELLEN", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_BEMESSEND {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_BEMESSEND", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_CODE {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_CODE", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_HERKUNFT {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_HERKUNFT", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_JAHR {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_JAHR", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_KANAL {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_KANAL", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_SPITZE {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_SPITZE", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_STUFE {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_STUFE", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_TEXT {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_TEXT", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_VOLUMEN {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PAUS_SPALTE_ZONE {
            get {
                return ResourceManager.GetString("PAUS_SPALTE_ZONE", resourceCulture);
            }
        }
        
        public static string PAUS_SPERRBEGINN {
            get {
                return ResourceManager.GetString("PAUS_SPERRBEGINN", resourceCulture);
            }
        }
        
        public static string PAUS_SPERRDAUER {
            get {
                return ResourceManager.GetString("PAUS_SPERRDAUER", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key's name describes its entry, but the text itself is held only in the resource
        /// file. The getter carries no schedule values.
        /// </summary>
        public static string PAUS_SPERRE_DREI_MAL_ZWEI {
            get {
                return ResourceManager.GetString("PAUS_SPERRE_DREI_MAL_ZWEI", resourceCulture);
            }
        }
        
        public static string PAUS_SPERRE_EIGEN {
            get {
                return ResourceManager.GetString("PAUS_SPERRE_EIGEN", resourceCulture);
            }
        }
        
        public static string PAUS_SPERRE_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_SPERRE_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_SPERRE_KEINE {
            get {
                return ResourceManager.GetString("PAUS_SPERRE_KEINE", resourceCulture);
            }
        }
        
        public static string PAUS_SPERRE_ZWEI_MAL_ZWEI {
            get {
                return ResourceManager.GetString("PAUS_SPERRE_ZWEI_MAL_ZWEI", resourceCulture);
            }
        }
        
        public static string PAUS_SPERRPROFIL {
            get {
                return ResourceManager.GetString("PAUS_SPERRPROFIL", resourceCulture);
            }
        }
        
        public static string PAUS_STARTZIEL {
            get {
                return ResourceManager.GetString("PAUS_STARTZIEL", resourceCulture);
            }
        }
        
        public static string PAUS_STUFE {
            get {
                return ResourceManager.GetString("PAUS_STUFE", resourceCulture);
            }
        }
        
        public static string PAUS_STUFE_EXPERTE {
            get {
                return ResourceManager.GetString("PAUS_STUFE_EXPERTE", resourceCulture);
            }
        }
        
        public static string PAUS_STUFE_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_STUFE_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_STUFE_SCHNELL {
            get {
                return ResourceManager.GetString("PAUS_STUFE_SCHNELL", resourceCulture);
            }
        }
        
        public static string PAUS_STUFE_STANDARD {
            get {
                return ResourceManager.GetString("PAUS_STUFE_STANDARD", resourceCulture);
            }
        }
        
        public static string PAUS_STUFE_WARNUNG {
            get {
                return ResourceManager.GetString("PAUS_STUFE_WARNUNG", resourceCulture);
            }
        }
        
        public static string PAUS_SUMME {
            get {
                return ResourceManager.GetString("PAUS_SUMME", resourceCulture);
            }
        }
        
        public static string PAUS_TEMPERATURPAAR {
            get {
                return ResourceManager.GetString("PAUS_TEMPERATURPAAR", resourceCulture);
            }
        }
        
        public static string PAUS_TEMPERATUR_BLEIBT {
            get {
                return ResourceManager.GetString("PAUS_TEMPERATUR_BLEIBT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every other property here, this getter is static and holds no state of its own.
        /// Concurrent reads from several threads go through the shared ResourceManager.
        /// </summary>
        public static string PAUS_TITEL {
            get {
                return ResourceManager.GetString("PAUS_TITEL", resourceCulture);
            }
        }
        
        public static string PAUS_TOPO_DURCHFLUSS {
            get {
                return ResourceManager.GetString("PAUS_TOPO_DURCHFLUSS", resourceCulture);
            }
        }
        
        public static string PAUS_TOPO_FRISCHWASSER {
            get {
                return ResourceManager.GetString("PAUS_TOPO_FRISCHWASSER", resourceCulture);
            }
        }
        
        public static string PAUS_TOPO_SPEICHER {
            get {
                return ResourceManager.GetString("PAUS_TOPO_SPEICHER", resourceCulture);
            }
        }
        
        /// <summary>
        /// New keys added at the end still need the exact key string and an entry in the neutral
        /// resources, so that fallback has something to return.
        /// </summary>
        public static string PAUS_TOPO_WOHNUNGSSTATION {
            get {
                return ResourceManager.GetString("PAUS_TOPO_WOHNUNGSSTATION", resourceCulture);
            }
        }
    }
}
