namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each property in this class returns the text stored under a key that is exactly its own
        /// name. If a property is renamed, the string literal must stay in step with the resource
        /// entry. Otherwise the lookup misses, and GetString returns null instead of throwing.
        /// Callers that pass the result on to string.Format or to a label get null, not an error.
        /// </summary>
        public static string BKIZ_ABL_KENNUNG_DOPPELT {
            get {
                // The text is fetched anew on every get and is not cached here. A change to
                // resourceCulture, or to the thread's UI culture when that field is null,
                // therefore takes effect on the next read. When the culture has no entry for the
                // key, ResourceManager falls back through the parent cultures to the neutral
                // resources before it gives up with null.
                return ResourceManager.GetString("BKIZ_ABL_KENNUNG_DOPPELT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key literal is case-sensitive by default, so a key that differs from the stored name
        /// only in letter case is not found.
        /// </summary>
        public static string BKIZ_ABL_OHNE_KENNUNG {
            get {
                return ResourceManager.GetString("BKIZ_ABL_OHNE_KENNUNG", resourceCulture);
            }
        }
        
        public static string BKIZ_ABL_OHNE_NAMEN {
            get {
                return ResourceManager.GetString("BKIZ_ABL_OHNE_NAMEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// Some of these texts may be used as composite format strings. If a translation adds or
        /// drops a placeholder index that a caller fills, string.Format throws a FormatException at
        /// that call, not here.
        /// </summary>
        public static string BKIZ_GRUND_ANTEIL_SUMME {
            get {
                return ResourceManager.GetString("BKIZ_GRUND_ANTEIL_SUMME", resourceCulture);
            }
        }
        
        public static string BKIZ_GRUND_DURCHGEHEND {
            get {
                return ResourceManager.GetString("BKIZ_GRUND_DURCHGEHEND", resourceCulture);
            }
        }
        
        public static string BKIZ_GRUND_LAMBDA {
            get {
                return ResourceManager.GetString("BKIZ_GRUND_LAMBDA", resourceCulture);
            }
        }
        
        public static string BKIZ_GRUND_OHNE_ANTEIL {
            get {
                return ResourceManager.GetString("BKIZ_GRUND_OHNE_ANTEIL", resourceCulture);
            }
        }
        
        public static string BKIZ_HINWEIS_DUBLETTEN_KATALOG {
            get {
                return ResourceManager.GetString("BKIZ_HINWEIS_DUBLETTEN_KATALOG", resourceCulture);
            }
        }
        
        public static string BKIZ_HINWEIS_NAMENSGLEICH {
            get {
                return ResourceManager.GetString("BKIZ_HINWEIS_NAMENSGLEICH", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_ART_DACH {
            get {
                return ResourceManager.GetString("BKIZ_NAME_ART_DACH", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_ART_DECKE {
            get {
                return ResourceManager.GetString("BKIZ_NAME_ART_DECKE", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_DAEMMUNG {
            get {
                return ResourceManager.GetString("BKIZ_NAME_DAEMMUNG", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_DAEMMUNG_AUSSEN {
            get {
                return ResourceManager.GetString("BKIZ_NAME_DAEMMUNG_AUSSEN", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_DAEMMUNG_INNEN {
            get {
                return ResourceManager.GetString("BKIZ_NAME_DAEMMUNG_INNEN", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_DAEMMUNG_KERN {
            get {
                return ResourceManager.GetString("BKIZ_NAME_DAEMMUNG_KERN", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_FENSTER_OHNE {
            get {
                return ResourceManager.GetString("BKIZ_NAME_FENSTER_OHNE", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_G {
            get {
                return ResourceManager.GetString("BKIZ_NAME_G", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_KLASSE {
            get {
                return ResourceManager.GetString("BKIZ_NAME_KLASSE", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_KLASSE_AB {
            get {
                return ResourceManager.GetString("BKIZ_NAME_KLASSE_AB", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_KLASSE_BIS {
            get {
                return ResourceManager.GetString("BKIZ_NAME_KLASSE_BIS", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_KLASSE_SPANNE {
            get {
                return ResourceManager.GetString("BKIZ_NAME_KLASSE_SPANNE", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_SCHICHT {
            get {
                return ResourceManager.GetString("BKIZ_NAME_SCHICHT", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_U {
            get {
                return ResourceManager.GetString("BKIZ_NAME_U", resourceCulture);
            }
        }
        
        public static string BKIZ_NAME_UNBEHEIZT {
            get {
                return ResourceManager.GetString("BKIZ_NAME_UNBEHEIZT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the same lookup as the other properties. The result may be null when the key is
        /// absent from every culture the ResourceManager searches, so callers that concatenate it
        /// get an empty part rather than an error.
        /// </summary>
        public static string BKIZ_PROT_AUFBAUTEN_AKTUALISIERT {
            get {
                return ResourceManager.GetString("BKIZ_PROT_AUFBAUTEN_AKTUALISIERT", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_AUFBAU_VERWORFEN {
            get {
                return ResourceManager.GetString("BKIZ_PROT_AUFBAU_VERWORFEN", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_EINHEITEN_WIE_QUELLE {
            get {
                return ResourceManager.GetString("BKIZ_PROT_EINHEITEN_WIE_QUELLE", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_LAMBDA_BAUSTOFF {
            get {
                return ResourceManager.GetString("BKIZ_PROT_LAMBDA_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_LAMBDA_SCHICHT {
            get {
                return ResourceManager.GetString("BKIZ_PROT_LAMBDA_SCHICHT", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_SCHICHTFOLGE {
            get {
                return ResourceManager.GetString("BKIZ_PROT_SCHICHTFOLGE", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_SCHICHTFOLGE_ABSCHNITT {
            get {
                return ResourceManager.GetString("BKIZ_PROT_SCHICHTFOLGE_ABSCHNITT", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_SCHICHTGRUPPEN {
            get {
                return ResourceManager.GetString("BKIZ_PROT_SCHICHTGRUPPEN", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_STOFFGRUPPE_WIDERSPRUCH {
            get {
                return ResourceManager.GetString("BKIZ_PROT_STOFFGRUPPE_WIDERSPRUCH", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_TEILKATALOGE {
            get {
                return ResourceManager.GetString("BKIZ_PROT_TEILKATALOGE", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_TEILKATALOGE_QUELLE {
            get {
                return ResourceManager.GetString("BKIZ_PROT_TEILKATALOGE_QUELLE", resourceCulture);
            }
        }
        
        public static string BKIZ_PROT_WIEDERIMPORT {
            get {
                return ResourceManager.GetString("BKIZ_PROT_WIEDERIMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// BKIZ_QUELLE and BKI_QUELLE (below) are separate keys. They can hold different texts per
        /// culture, and changing one does not change the other.
        /// </summary>
        public static string BKIZ_QUELLE {
            get {
                return ResourceManager.GetString("BKIZ_QUELLE", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_AUFBAU_OHNE_BASIS {
            get {
                return ResourceManager.GetString("BKIZ_Z_AUFBAU_OHNE_BASIS", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_AUSSERHALB {
            get {
                return ResourceManager.GetString("BKIZ_Z_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_BAUSTOFF_C_KJ {
            get {
                return ResourceManager.GetString("BKIZ_Z_BAUSTOFF_C_KJ", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_BAUSTOFF_LAMBDA_NULL {
            get {
                return ResourceManager.GetString("BKIZ_Z_BAUSTOFF_LAMBDA_NULL", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_SCHICHT_C_KJ {
            get {
                return ResourceManager.GetString("BKIZ_Z_SCHICHT_C_KJ", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_SCHICHT_LAMBDA_NAMENSABGLEICH {
            get {
                return ResourceManager.GetString("BKIZ_Z_SCHICHT_LAMBDA_NAMENSABGLEICH", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_SCHICHT_LAMBDA_SKALIERT {
            get {
                return ResourceManager.GetString("BKIZ_Z_SCHICHT_LAMBDA_SKALIERT", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_SCHICHT_LAMBDA_VERWORFEN {
            get {
                return ResourceManager.GetString("BKIZ_Z_SCHICHT_LAMBDA_VERWORFEN", resourceCulture);
            }
        }
        
        public static string BKIZ_Z_SCHICHT_OHNE_DICKE {
            get {
                return ResourceManager.GetString("BKIZ_Z_SCHICHT_OHNE_DICKE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key set from here on uses a different prefix. The lookup rules are unchanged: exact
        /// key, culture taken from resourceCulture, null on a miss.
        /// </summary>
        public static string BKI_ABGELEHNT {
            get {
                return ResourceManager.GetString("BKI_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string BKI_AKTUALISIERT {
            get {
                return ResourceManager.GetString("BKI_AKTUALISIERT", resourceCulture);
            }
        }
        
        public static string BKI_ART_ABSCHNITTE {
            get {
                return ResourceManager.GetString("BKI_ART_ABSCHNITTE", resourceCulture);
            }
        }
        
        public static string BKI_ART_AUFBAUTEN {
            get {
                return ResourceManager.GetString("BKI_ART_AUFBAUTEN", resourceCulture);
            }
        }
        
        public static string BKI_ART_BAUSTOFFE {
            get {
                return ResourceManager.GetString("BKI_ART_BAUSTOFFE", resourceCulture);
            }
        }
        
        public static string BKI_ART_SCHICHTEN {
            get {
                return ResourceManager.GetString("BKI_ART_SCHICHTEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The returned string is a new reference on each call in general. Compare texts by value,
        /// not by reference.
        /// </summary>
        public static string BKI_CODES {
            get {
                return ResourceManager.GetString("BKI_CODES", resourceCulture);
            }
        }
        
        public static string BKI_DATEI {
            get {
                return ResourceManager.GetString("BKI_DATEI", resourceCulture);
            }
        }
        
        public static string BKI_DURCHSUCHEN {
            get {
                return ResourceManager.GetString("BKI_DURCHSUCHEN", resourceCulture);
            }
        }
        
        public static string BKI_FEHLER {
            get {
                return ResourceManager.GetString("BKI_FEHLER", resourceCulture);
            }
        }
        
        public static string BKI_FERTIG {
            get {
                return ResourceManager.GetString("BKI_FERTIG", resourceCulture);
            }
        }
        
        public static string BKI_FILTER {
            get {
                return ResourceManager.GetString("BKI_FILTER", resourceCulture);
            }
        }
        
        public static string BKI_GEKENNZEICHNET {
            get {
                return ResourceManager.GetString("BKI_GEKENNZEICHNET", resourceCulture);
            }
        }
        
        public static string BKI_GLIEDERUNG {
            get {
                return ResourceManager.GetString("BKI_GLIEDERUNG", resourceCulture);
            }
        }
        
        public static string BKI_GRUENDE {
            get {
                return ResourceManager.GetString("BKI_GRUENDE", resourceCulture);
            }
        }
        
        public static string BKI_GRUND_DICKEN {
            get {
                return ResourceManager.GetString("BKI_GRUND_DICKEN", resourceCulture);
            }
        }
        
        public static string BKI_GRUND_LUFTSCHICHT {
            get {
                return ResourceManager.GetString("BKI_GRUND_LUFTSCHICHT", resourceCulture);
            }
        }
        
        public static string BKI_GRUND_OHNE_DICKE {
            get {
                return ResourceManager.GetString("BKI_GRUND_OHNE_DICKE", resourceCulture);
            }
        }
        
        public static string BKI_HAUSTECHNIK {
            get {
                return ResourceManager.GetString("BKI_HAUSTECHNIK", resourceCulture);
            }
        }
        
        public static string BKI_HINWEIS {
            get {
                return ResourceManager.GetString("BKI_HINWEIS", resourceCulture);
            }
        }
        
        public static string BKI_INHOMOGEN {
            get {
                return ResourceManager.GetString("BKI_INHOMOGEN", resourceCulture);
            }
        }
        
        public static string BKI_KEINE_ANSICHT {
            get {
                return ResourceManager.GetString("BKI_KEINE_ANSICHT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key name repeats a term also used by BKIZ_Z_SCHICHT_LAMBDA_SKALIERT. Both entries
        /// are looked up independently and must each exist in the resource set.
        /// </summary>
        public static string BKI_LAMBDA_SKALIERT {
            get {
                return ResourceManager.GetString("BKI_LAMBDA_SKALIERT", resourceCulture);
            }
        }
        
        public static string BKI_MIT_BAUSTOFF {
            get {
                return ResourceManager.GetString("BKI_MIT_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string BKI_NACHTRAG {
            get {
                return ResourceManager.GetString("BKI_NACHTRAG", resourceCulture);
            }
        }
        
        public static string BKI_NACHTRAG_AUSFUEHREN {
            get {
                return ResourceManager.GetString("BKI_NACHTRAG_AUSFUEHREN", resourceCulture);
            }
        }
        
        public static string BKI_NACHTRAG_FEHLER {
            get {
                return ResourceManager.GetString("BKI_NACHTRAG_FEHLER", resourceCulture);
            }
        }
        
        public static string BKI_NACHTRAG_FERTIG {
            get {
                return ResourceManager.GetString("BKI_NACHTRAG_FERTIG", resourceCulture);
            }
        }
        
        public static string BKI_NACHTRAG_LEER {
            get {
                return ResourceManager.GetString("BKI_NACHTRAG_LEER", resourceCulture);
            }
        }
        
        public static string BKI_NACHTRAG_OHNE_SCHEMA {
            get {
                return ResourceManager.GetString("BKI_NACHTRAG_OHNE_SCHEMA", resourceCulture);
            }
        }
        
        public static string BKI_NACHTRAG_TIPP {
            get {
                return ResourceManager.GetString("BKI_NACHTRAG_TIPP", resourceCulture);
            }
        }
        
        public static string BKI_NACHTRAG_VORSCHAU {
            get {
                return ResourceManager.GetString("BKI_NACHTRAG_VORSCHAU", resourceCulture);
            }
        }
        
        /// <summary>
        /// A text used on a button or label is read once when the control is filled. Later culture
        /// changes are not picked up unless the property is read again.
        /// </summary>
        public static string BKI_OK_SPERRE {
            get {
                return ResourceManager.GetString("BKI_OK_SPERRE", resourceCulture);
            }
        }
        
        public static string BKI_ORDNER {
            get {
                return ResourceManager.GetString("BKI_ORDNER", resourceCulture);
            }
        }
        
        public static string BKI_ORDNER_EXPORT {
            get {
                return ResourceManager.GetString("BKI_ORDNER_EXPORT", resourceCulture);
            }
        }
        
        public static string BKI_PROTOKOLL {
            get {
                return ResourceManager.GetString("BKI_PROTOKOLL", resourceCulture);
            }
        }
        
        public static string BKI_PROT_ANTEIL {
            get {
                return ResourceManager.GetString("BKI_PROT_ANTEIL", resourceCulture);
            }
        }
        
        public static string BKI_PROT_GETEILT {
            get {
                return ResourceManager.GetString("BKI_PROT_GETEILT", resourceCulture);
            }
        }
        
        public static string BKI_PROT_OHNE_BEITRAG {
            get {
                return ResourceManager.GetString("BKI_PROT_OHNE_BEITRAG", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is a separate key from BKIZ_QUELLE and BKP_U_QUELLE_PRUEFEN, even though the names
        /// overlap. Translators must supply each one.
        /// </summary>
        public static string BKI_QUELLE {
            get {
                return ResourceManager.GetString("BKI_QUELLE", resourceCulture);
            }
        }
        
        public static string BKI_RICHTUNG {
            get {
                return ResourceManager.GetString("BKI_RICHTUNG", resourceCulture);
            }
        }
        
        public static string BKI_SCHLIESSEN {
            get {
                return ResourceManager.GetString("BKI_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string BKI_SP_ABGELEHNT {
            get {
                return ResourceManager.GetString("BKI_SP_ABGELEHNT", resourceCulture);
            }
        }
        
        public static string BKI_SP_KATALOG {
            get {
                return ResourceManager.GetString("BKI_SP_KATALOG", resourceCulture);
            }
        }
        
        public static string BKI_SP_NEU {
            get {
                return ResourceManager.GetString("BKI_SP_NEU", resourceCulture);
            }
        }
        
        public static string BKI_SP_QUELLE {
            get {
                return ResourceManager.GetString("BKI_SP_QUELLE", resourceCulture);
            }
        }
        
        public static string BKI_SP_SATZART {
            get {
                return ResourceManager.GetString("BKI_SP_SATZART", resourceCulture);
            }
        }
        
        public static string BKI_SP_WIEDER {
            get {
                return ResourceManager.GetString("BKI_SP_WIEDER", resourceCulture);
            }
        }
        
        public static string BKI_STAFFEL {
            get {
                return ResourceManager.GetString("BKI_STAFFEL", resourceCulture);
            }
        }
        
        public static string BKI_STAFFEL_OFFEN {
            get {
                return ResourceManager.GetString("BKI_STAFFEL_OFFEN", resourceCulture);
            }
        }
        
        public static string BKI_TEILKATALOGE {
            get {
                return ResourceManager.GetString("BKI_TEILKATALOGE", resourceCulture);
            }
        }
        
        public static string BKI_TITEL {
            get {
                return ResourceManager.GetString("BKI_TITEL", resourceCulture);
            }
        }
        
        public static string BKI_UEBERNEHMEN {
            get {
                return ResourceManager.GetString("BKI_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string BKI_VORSCHAU {
            get {
                return ResourceManager.GetString("BKI_VORSCHAU", resourceCulture);
            }
        }
        
        public static string BKI_WIEDERIMPORT {
            get {
                return ResourceManager.GetString("BKI_WIEDERIMPORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// A further prefix group starts here. The three AMPEL keys are distinct entries, and none
        /// of them defaults to another when missing.
        /// </summary>
        public static string BKP_AMPEL_GELB {
            get {
                return ResourceManager.GetString("BKP_AMPEL_GELB", resourceCulture);
            }
        }
        
        public static string BKP_AMPEL_GRUEN {
            get {
                return ResourceManager.GetString("BKP_AMPEL_GRUEN", resourceCulture);
            }
        }
        
        public static string BKP_AMPEL_ROT {
            get {
                return ResourceManager.GetString("BKP_AMPEL_ROT", resourceCulture);
            }
        }
        
        public static string BKP_ANMERKUNG {
            get {
                return ResourceManager.GetString("BKP_ANMERKUNG", resourceCulture);
            }
        }
        
        public static string BKP_ANTEILE {
            get {
                return ResourceManager.GetString("BKP_ANTEILE", resourceCulture);
            }
        }
        
        public static string BKP_BEREICH_AUFBAU {
            get {
                return ResourceManager.GetString("BKP_BEREICH_AUFBAU", resourceCulture);
            }
        }
        
        public static string BKP_BEREICH_BAUSTOFF {
            get {
                return ResourceManager.GetString("BKP_BEREICH_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string BKP_BTN_ERNEUT {
            get {
                return ResourceManager.GetString("BKP_BTN_ERNEUT", resourceCulture);
            }
        }
        
        public static string BKP_BTN_PRUEFEN {
            get {
                return ResourceManager.GetString("BKP_BTN_PRUEFEN", resourceCulture);
            }
        }
        
        public static string BKP_BTN_VERBERGEN {
            get {
                return ResourceManager.GetString("BKP_BTN_VERBERGEN", resourceCulture);
            }
        }
        
        public static string BKP_BTN_ZEIGEN {
            get {
                return ResourceManager.GetString("BKP_BTN_ZEIGEN", resourceCulture);
            }
        }
        
        public static string BKP_DICKE {
            get {
                return ResourceManager.GetString("BKP_DICKE", resourceCulture);
            }
        }
        
        public static string BKP_DUBLETTE {
            get {
                return ResourceManager.GetString("BKP_DUBLETTE", resourceCulture);
            }
        }
        
        public static string BKP_FEHLT {
            get {
                return ResourceManager.GetString("BKP_FEHLT", resourceCulture);
            }
        }
        
        public static string BKP_FENSTERWERT {
            get {
                return ResourceManager.GetString("BKP_FENSTERWERT", resourceCulture);
            }
        }
        
        public static string BKP_KLASSE_ART {
            get {
                return ResourceManager.GetString("BKP_KLASSE_ART", resourceCulture);
            }
        }
        
        public static string BKP_KLASSE_GRUPPE {
            get {
                return ResourceManager.GetString("BKP_KLASSE_GRUPPE", resourceCulture);
            }
        }
        
        public static string BKP_KOPF {
            get {
                return ResourceManager.GetString("BKP_KOPF", resourceCulture);
            }
        }
        
        public static string BKP_LAMBDA_STOFF {
            get {
                return ResourceManager.GetString("BKP_LAMBDA_STOFF", resourceCulture);
            }
        }
        
        public static string BKP_LUFT {
            get {
                return ResourceManager.GetString("BKP_LUFT", resourceCulture);
            }
        }
        
        public static string BKP_MUE {
            get {
                return ResourceManager.GetString("BKP_MUE", resourceCulture);
            }
        }
        
        public static string BKP_NUR_R {
            get {
                return ResourceManager.GetString("BKP_NUR_R", resourceCulture);
            }
        }
        
        public static string BKP_OHNE_KENNWERT {
            get {
                return ResourceManager.GetString("BKP_OHNE_KENNWERT", resourceCulture);
            }
        }
        
        public static string BKP_OHNE_LAMBDA {
            get {
                return ResourceManager.GetString("BKP_OHNE_LAMBDA", resourceCulture);
            }
        }
        
        public static string BKP_RAHMENANTEIL {
            get {
                return ResourceManager.GetString("BKP_RAHMENANTEIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The REGEL_A and REGEL_B keys are looked up one by one. A missing entry affects only the
        /// text of that one key; the other rule texts still resolve.
        /// </summary>
        public static string BKP_REGEL_A_ANTEILE {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_ANTEILE", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_DICKE {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_DICKE", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_FENSTER {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_FENSTER", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_KLASSE {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_KLASSE", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_LAMBDA_BAUSTOFF {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_LAMBDA_BAUSTOFF", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_LUFT {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_LUFT", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_SCHICHT_NUR_R {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_SCHICHT_NUR_R", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_SCHICHT_OHNE_KENNWERT {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_SCHICHT_OHNE_KENNWERT", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_SCHICHT_OHNE_LAMBDA {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_SCHICHT_OHNE_LAMBDA", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_U {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_U", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_UNGEEIGNET {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_UNGEEIGNET", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_A_U_QUELLE {
            get {
                return ResourceManager.GetString("BKP_REGEL_A_U_QUELLE", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_B_DUBLETTE_KENNWERTE {
            get {
                return ResourceManager.GetString("BKP_REGEL_B_DUBLETTE_KENNWERTE", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_B_DUBLETTE_NAME {
            get {
                return ResourceManager.GetString("BKP_REGEL_B_DUBLETTE_NAME", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_B_KLASSE {
            get {
                return ResourceManager.GetString("BKP_REGEL_B_KLASSE", resourceCulture);
            }
        }
        
        /// <summary>
        /// A key ending in _LEER is a separate entry from the key without the suffix. Neither is
        /// derived from the other at run time.
        /// </summary>
        public static string BKP_REGEL_B_KLASSE_LEER {
            get {
                return ResourceManager.GetString("BKP_REGEL_B_KLASSE_LEER", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_B_MUE {
            get {
                return ResourceManager.GetString("BKP_REGEL_B_MUE", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_B_MUE_FEHLT {
            get {
                return ResourceManager.GetString("BKP_REGEL_B_MUE_FEHLT", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_B_STOFFWERTE {
            get {
                return ResourceManager.GetString("BKP_REGEL_B_STOFFWERTE", resourceCulture);
            }
        }
        
        public static string BKP_REGEL_B_UNBENUTZT {
            get {
                return ResourceManager.GetString("BKP_REGEL_B_UNBENUTZT", resourceCulture);
            }
        }
        
        public static string BKP_SCHICHT {
            get {
                return ResourceManager.GetString("BKP_SCHICHT", resourceCulture);
            }
        }
        
        public static string BKP_SPRUNG {
            get {
                return ResourceManager.GetString("BKP_SPRUNG", resourceCulture);
            }
        }
        
        public static string BKP_SP_PRUEFUNG {
            get {
                return ResourceManager.GetString("BKP_SP_PRUEFUNG", resourceCulture);
            }
        }
        
        public static string BKP_SP_STAND {
            get {
                return ResourceManager.GetString("BKP_SP_STAND", resourceCulture);
            }
        }
        
        public static string BKP_SP_TREFFER {
            get {
                return ResourceManager.GetString("BKP_SP_TREFFER", resourceCulture);
            }
        }
        
        public static string BKP_SP_VON {
            get {
                return ResourceManager.GetString("BKP_SP_VON", resourceCulture);
            }
        }
        
        public static string BKP_TITEL {
            get {
                return ResourceManager.GetString("BKP_TITEL", resourceCulture);
            }
        }
        
        public static string BKP_UEBERSICHT {
            get {
                return ResourceManager.GetString("BKP_UEBERSICHT", resourceCulture);
            }
        }
        
        public static string BKP_UNGEEIGNET_ABGELEITET {
            get {
                return ResourceManager.GetString("BKP_UNGEEIGNET_ABGELEITET", resourceCulture);
            }
        }
        
        public static string BKP_UNGEEIGNET_GESPEICHERT {
            get {
                return ResourceManager.GetString("BKP_UNGEEIGNET_GESPEICHERT", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this text is a format string, the value inserted by a caller is formatted by that
        /// caller, not by this property.
        /// </summary>
        public static string BKP_U_ABGLEICH {
            get {
                return ResourceManager.GetString("BKP_U_ABGLEICH", resourceCulture);
            }
        }
        
        public static string BKP_U_BAND {
            get {
                return ResourceManager.GetString("BKP_U_BAND", resourceCulture);
            }
        }
        
        public static string BKP_U_QUELLE_PRUEFEN {
            get {
                return ResourceManager.GetString("BKP_U_QUELLE_PRUEFEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// A further prefix group starts here. Its texts are returned exactly as stored, with no
        /// trimming or escaping. Any quote characters in a translation reach the caller unchanged.
        /// </summary>
        public static string BKQ_CSV_ANFUEHRUNG_OFFEN {
            get {
                return ResourceManager.GetString("BKQ_CSV_ANFUEHRUNG_OFFEN", resourceCulture);
            }
        }
        
        public static string BKQ_CSV_ZEICHEN_NACH_ANFUEHRUNG {
            get {
                return ResourceManager.GetString("BKQ_CSV_ZEICHEN_NACH_ANFUEHRUNG", resourceCulture);
            }
        }
        
        public static string BKQ_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("BKQ_DATEI_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key, the one above and the one below share a stem but are three independent
        /// entries. Each must exist for every culture meant to show it.
        /// </summary>
        public static string BKQ_DATEI_FEHLT_OHNE {
            get {
                return ResourceManager.GetString("BKQ_DATEI_FEHLT_OHNE", resourceCulture);
            }
        }
        
        public static string BKQ_DATEI_FEHLT_OHNE_TEILKATALOGE {
            get {
                return ResourceManager.GetString("BKQ_DATEI_FEHLT_OHNE_TEILKATALOGE", resourceCulture);
            }
        }
        
        public static string BKQ_DATENSATZ_FELDER {
            get {
                return ResourceManager.GetString("BKQ_DATENSATZ_FELDER", resourceCulture);
            }
        }
        
        public static string BKQ_FEHLER_OHNE_TEILKATALOGE {
            get {
                return ResourceManager.GetString("BKQ_FEHLER_OHNE_TEILKATALOGE", resourceCulture);
            }
        }
        
        public static string BKQ_FEHLER_TEILKATALOGE_AUS {
            get {
                return ResourceManager.GetString("BKQ_FEHLER_TEILKATALOGE_AUS", resourceCulture);
            }
        }
        
        public static string BKQ_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("BKQ_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string BKQ_NICHT_LESBAR_OHNE_TEILKATALOGE {
            get {
                return ResourceManager.GetString("BKQ_NICHT_LESBAR_OHNE_TEILKATALOGE", resourceCulture);
            }
        }
        
        public static string BKQ_OHNE_KOPFZEILE {
            get {
                return ResourceManager.GetString("BKQ_OHNE_KOPFZEILE", resourceCulture);
            }
        }
        
        public static string BKQ_ORDNER_FEHLT {
            get {
                return ResourceManager.GetString("BKQ_ORDNER_FEHLT", resourceCulture);
            }
        }
        
        public static string BKQ_PFLICHTSPALTE_FEHLT {
            get {
                return ResourceManager.GetString("BKQ_PFLICHTSPALTE_FEHLT", resourceCulture);
            }
        }
        
        public static string BKQ_UNTERORDNER_GELESEN {
            get {
                return ResourceManager.GetString("BKQ_UNTERORDNER_GELESEN", resourceCulture);
            }
        }
        
        public static string BKQ_ZUORDNUNG_FEHLT {
            get {
                return ResourceManager.GetString("BKQ_ZUORDNUNG_FEHLT", resourceCulture);
            }
        }
        
        public static string BKQ_ZUORDNUNG_NICHT_LESBAR {
            get {
                return ResourceManager.GetString("BKQ_ZUORDNUNG_NICHT_LESBAR", resourceCulture);
            }
        }
        
        public static string BKQ_ZUORDNUNG_UNTERORDNER {
            get {
                return ResourceManager.GetString("BKQ_ZUORDNUNG_UNTERORDNER", resourceCulture);
            }
        }
        
        /// <summary>
        /// A further prefix group starts here. Button captions come through the same culture
        /// lookup, so the whole dialog follows resourceCulture only where every key is present in
        /// that culture.
        /// </summary>
        public static string BKS_BTN_ANLEGEN {
            get {
                return ResourceManager.GetString("BKS_BTN_ANLEGEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// If no UI culture supplies this entry, the neutral resources must hold it. Otherwise the
        /// caption is null and the button may show no text.
        /// </summary>
        public static string BKS_BTN_JA {
            get {
                return ResourceManager.GetString("BKS_BTN_JA", resourceCulture);
            }
        }
        
        public static string BKS_BTN_NEIN {
            get {
                return ResourceManager.GetString("BKS_BTN_NEIN", resourceCulture);
            }
        }
        
        public static string BKS_BTN_SIMULIEREN {
            get {
                return ResourceManager.GetString("BKS_BTN_SIMULIEREN", resourceCulture);
            }
        }
        
        public static string BKS_LBL_BEZEICHNER {
            get {
                return ResourceManager.GetString("BKS_LBL_BEZEICHNER", resourceCulture);
            }
        }
        
        public static string BKS_LBL_FORTSCHRITT {
            get {
                return ResourceManager.GetString("BKS_LBL_FORTSCHRITT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last accessor in the class. A new text needs both a resource entry and a
        /// property whose key literal matches that entry's name exactly.
        /// </summary>
        public static string BKS_LBL_NUR_STAEMME {
            get {
                return ResourceManager.GetString("BKS_LBL_NUR_STAEMME", resourceCulture);
            }
        }
    }
}
