namespace WindowsFormsApplication1.MyResource {
    public partial class Resource {
        
        /// <summary>
        /// Each property returns the text for its key from the resource set. The key literal must
        /// match the entry name in the resource file exactly, including case. Renaming a property
        /// without also renaming the entry and the literal makes the lookup miss.
        /// </summary>
        public static string ND_TECHNIKUEBERGREIFEND {
            get {
                // ResourceManager.GetString returns null when the key is found neither in the
                // requested culture nor in any fallback up to the neutral resources. Callers that
                // format or measure the text must handle null.
                return ResourceManager.GetString("ND_TECHNIKUEBERGREIFEND", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each read performs a fresh lookup and nothing is cached here. A text fetched once keeps
        /// the culture that was in force at that moment, so a later culture switch does not change
        /// a label that was already assigned.
        /// </summary>
        public static string ND_TIP_AUSLIEFERUNG {
            get {
                return ResourceManager.GetString("ND_TIP_AUSLIEFERUNG", resourceCulture);
            }
        }
        
        public static string ND_TIP_STANDARD {
            get {
                return ResourceManager.GetString("ND_TIP_STANDARD", resourceCulture);
            }
        }
        
        public static string ND_TITEL {
            get {
                return ResourceManager.GetString("ND_TITEL", resourceCulture);
            }
        }
        
        public static string ND_VORBELEGEN_BTN {
            get {
                return ResourceManager.GetString("ND_VORBELEGEN_BTN", resourceCulture);
            }
        }
        
        public static string ND_VORBELEGEN_FRAGE {
            get {
                return ResourceManager.GetString("ND_VORBELEGEN_FRAGE", resourceCulture);
            }
        }
        
        public static string ND_VORBELEGEN_KEINE {
            get {
                return ResourceManager.GetString("ND_VORBELEGEN_KEINE", resourceCulture);
            }
        }
        
        public static string ND_VORBELEGEN_STATUS {
            get {
                return ResourceManager.GetString("ND_VORBELEGEN_STATUS", resourceCulture);
            }
        }
        
        public static string ND_WIEDERHERSTELLEN {
            get {
                return ResourceManager.GetString("ND_WIEDERHERSTELLEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// A text whose key names a row or line may hold composite-format placeholders. The number
        /// and order of placeholders must match the arguments the caller passes to string.Format,
        /// or formatting throws a FormatException.
        /// </summary>
        public static string ND_ZEILE_HERLEITUNG {
            get {
                return ResourceManager.GetString("ND_ZEILE_HERLEITUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NETZKANAL_MSG_* texts are messages. If an entry contains braces meant as literal
        /// characters, they must be doubled before the text is passed to string.Format.
        /// </summary>
        public static string NETZKANAL_MSG_NEGATIV {
            get {
                return ResourceManager.GetString("NETZKANAL_MSG_NEGATIV", resourceCulture);
            }
        }
        
        public static string NETZKANAL_MSG_PROZENT {
            get {
                return ResourceManager.GetString("NETZKANAL_MSG_PROZENT", resourceCulture);
            }
        }
        
        public static string NETZKANAL_MSG_ZIRK_LAUFZEIT {
            get {
                return ResourceManager.GetString("NETZKANAL_MSG_ZIRK_LAUFZEIT", resourceCulture);
            }
        }
        
        public static string NETZKANAL_MSG_ZIRK_LEISTUNG {
            get {
                return ResourceManager.GetString("NETZKANAL_MSG_ZIRK_LEISTUNG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The NL4108_* keys cover the summer-heat check. The BLATT group supplies row captions,
        /// and the others supply warnings and result wording.
        /// </summary>
        public static string NL4108_ABWEICHUNG_UEBERGANG {
            get {
                return ResourceManager.GetString("NL4108_ABWEICHUNG_UEBERGANG", resourceCulture);
            }
        }
        
        public static string NL4108_AMPEL_EINGEHALTEN {
            get {
                return ResourceManager.GetString("NL4108_AMPEL_EINGEHALTEN", resourceCulture);
            }
        }
        
        public static string NL4108_AMPEL_UEBERSCHRITTEN {
            get {
                return ResourceManager.GetString("NL4108_AMPEL_UEBERSCHRITTEN", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_ABWEICHUNGEN {
            get {
                return ResourceManager.GetString("NL4108_BLATT_ABWEICHUNGEN", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_AMPEL {
            get {
                return ResourceManager.GetString("NL4108_BLATT_AMPEL", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_BEZUGSWERT {
            get {
                return ResourceManager.GetString("NL4108_BLATT_BEZUGSWERT", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_ERGEBNIS {
            get {
                return ResourceManager.GetString("NL4108_BLATT_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_FASSUNG {
            get {
                return ResourceManager.GetString("NL4108_BLATT_FASSUNG", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_FENSTER {
            get {
                return ResourceManager.GetString("NL4108_BLATT_FENSTER", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_FLAECHE {
            get {
                return ResourceManager.GetString("NL4108_BLATT_FLAECHE", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_GEBAEUDE {
            get {
                return ResourceManager.GetString("NL4108_BLATT_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_GRENZWERT {
            get {
                return ResourceManager.GetString("NL4108_BLATT_GRENZWERT", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_GRUNDLUFTWECHSEL {
            get {
                return ResourceManager.GetString("NL4108_BLATT_GRUNDLUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_KH {
            get {
                return ResourceManager.GetString("NL4108_BLATT_KH", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_LUFTWECHSEL {
            get {
                return ResourceManager.GetString("NL4108_BLATT_LUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_NACHTLUEFTUNG {
            get {
                return ResourceManager.GetString("NL4108_BLATT_NACHTLUEFTUNG", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_NORMKLIMA {
            get {
                return ResourceManager.GetString("NL4108_BLATT_NORMKLIMA", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_OHNE_LAUF {
            get {
                return ResourceManager.GetString("NL4108_BLATT_OHNE_LAUF", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_PROGRAMM {
            get {
                return ResourceManager.GetString("NL4108_BLATT_PROGRAMM", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_RANDBEDINGUNGEN {
            get {
                return ResourceManager.GetString("NL4108_BLATT_RANDBEDINGUNGEN", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_REGION {
            get {
                return ResourceManager.GetString("NL4108_BLATT_REGION", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_SCHWELLEN {
            get {
                return ResourceManager.GetString("NL4108_BLATT_SCHWELLEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The STUNDEN_0, STUNDEN_2 and STUNDEN_4 keys differ only in their suffix. Code that
        /// builds the key from a number reaches only these three suffixes, and any other number
        /// yields null.
        /// </summary>
        public static string NL4108_BLATT_STUNDEN_0 {
            get {
                return ResourceManager.GetString("NL4108_BLATT_STUNDEN_0", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_STUNDEN_2 {
            get {
                return ResourceManager.GetString("NL4108_BLATT_STUNDEN_2", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_STUNDEN_4 {
            get {
                return ResourceManager.GetString("NL4108_BLATT_STUNDEN_4", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_TAGESPROFIL {
            get {
                return ResourceManager.GetString("NL4108_BLATT_TAGESPROFIL", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_TITEL {
            get {
                return ResourceManager.GetString("NL4108_BLATT_TITEL", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_VERWENDUNG {
            get {
                return ResourceManager.GetString("NL4108_BLATT_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_VOLUMEN {
            get {
                return ResourceManager.GetString("NL4108_BLATT_VOLUMEN", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_WOCHENPROFIL {
            get {
                return ResourceManager.GetString("NL4108_BLATT_WOCHENPROFIL", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_ZEITSTEMPEL {
            get {
                return ResourceManager.GetString("NL4108_BLATT_ZEITSTEMPEL", resourceCulture);
            }
        }
        
        public static string NL4108_BLATT_ZONE {
            get {
                return ResourceManager.GetString("NL4108_BLATT_ZONE", resourceCulture);
            }
        }
        
        public static string NL4108_FENSTERZEILE {
            get {
                return ResourceManager.GetString("NL4108_FENSTERZEILE", resourceCulture);
            }
        }
        
        public static string NL4108_FENSTER_OHNE_G {
            get {
                return ResourceManager.GetString("NL4108_FENSTER_OHNE_G", resourceCulture);
            }
        }
        
        public static string NL4108_HOEHE_FEHLT {
            get {
                return ResourceManager.GetString("NL4108_HOEHE_FEHLT", resourceCulture);
            }
        }
        
        public static string NL4108_NORMKLIMA_FEHLT {
            get {
                return ResourceManager.GetString("NL4108_NORMKLIMA_FEHLT", resourceCulture);
            }
        }
        
        public static string NL4108_NORMKLIMA_LEER {
            get {
                return ResourceManager.GetString("NL4108_NORMKLIMA_LEER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The RB_* keys run by letter, and B is split into WOHNEN and NICHTWOHNEN. Code that
        /// composes the key from a letter alone will not find B, because no plain NL4108_RB_B entry
        /// exists here.
        /// </summary>
        public static string NL4108_RB_A {
            get {
                return ResourceManager.GetString("NL4108_RB_A", resourceCulture);
            }
        }
        
        public static string NL4108_RB_B_NICHTWOHNEN {
            get {
                return ResourceManager.GetString("NL4108_RB_B_NICHTWOHNEN", resourceCulture);
            }
        }
        
        public static string NL4108_RB_B_WOHNEN {
            get {
                return ResourceManager.GetString("NL4108_RB_B_WOHNEN", resourceCulture);
            }
        }
        
        public static string NL4108_RB_C {
            get {
                return ResourceManager.GetString("NL4108_RB_C", resourceCulture);
            }
        }
        
        public static string NL4108_RB_D {
            get {
                return ResourceManager.GetString("NL4108_RB_D", resourceCulture);
            }
        }
        
        public static string NL4108_RB_E {
            get {
                return ResourceManager.GetString("NL4108_RB_E", resourceCulture);
            }
        }
        
        public static string NL4108_RB_F {
            get {
                return ResourceManager.GetString("NL4108_RB_F", resourceCulture);
            }
        }
        
        public static string NL4108_RB_G {
            get {
                return ResourceManager.GetString("NL4108_RB_G", resourceCulture);
            }
        }
        
        public static string NL4108_RB_H {
            get {
                return ResourceManager.GetString("NL4108_RB_H", resourceCulture);
            }
        }
        
        public static string NL4108_RB_I {
            get {
                return ResourceManager.GetString("NL4108_RB_I", resourceCulture);
            }
        }
        
        public static string NL4108_RB_J {
            get {
                return ResourceManager.GetString("NL4108_RB_J", resourceCulture);
            }
        }
        
        public static string NL4108_RB_K {
            get {
                return ResourceManager.GetString("NL4108_RB_K", resourceCulture);
            }
        }
        
        public static string NL4108_RB_L {
            get {
                return ResourceManager.GetString("NL4108_RB_L", resourceCulture);
            }
        }
        
        public static string NL4108_RB_M {
            get {
                return ResourceManager.GetString("NL4108_RB_M", resourceCulture);
            }
        }
        
        public static string NL4108_REGION_FEHLT {
            get {
                return ResourceManager.GetString("NL4108_REGION_FEHLT", resourceCulture);
            }
        }
        
        public static string NL4108_SCHWELLE_GESETZT {
            get {
                return ResourceManager.GetString("NL4108_SCHWELLE_GESETZT", resourceCulture);
            }
        }
        
        public static string NL4108_STEUERUNG_DAUERND {
            get {
                return ResourceManager.GetString("NL4108_STEUERUNG_DAUERND", resourceCulture);
            }
        }
        
        public static string NL4108_STEUERUNG_OHNE {
            get {
                return ResourceManager.GetString("NL4108_STEUERUNG_OHNE", resourceCulture);
            }
        }
        
        public static string NL4108_STEUERUNG_STRAHLUNG {
            get {
                return ResourceManager.GetString("NL4108_STEUERUNG_STRAHLUNG", resourceCulture);
            }
        }
        
        public static string NL4108_VERWENDUNG_LEER {
            get {
                return ResourceManager.GetString("NL4108_VERWENDUNG_LEER", resourceCulture);
            }
        }
        
        public static string NL4108_ZONE_FEHLT {
            get {
                return ResourceManager.GetString("NL4108_ZONE_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        /// NLD_AMPEL_OK and NLD_AMPEL_UEBER are separate from NL4108_AMPEL_EINGEHALTEN and
        /// NL4108_AMPEL_UEBERSCHRITTEN. Changing one pair leaves the other unchanged.
        /// </summary>
        public static string NLD_AMPEL_OK {
            get {
                return ResourceManager.GetString("NLD_AMPEL_OK", resourceCulture);
            }
        }
        
        public static string NLD_AMPEL_UEBER {
            get {
                return ResourceManager.GetString("NLD_AMPEL_UEBER", resourceCulture);
            }
        }
        
        public static string NLD_BLATT_DATEINAME {
            get {
                return ResourceManager.GetString("NLD_BLATT_DATEINAME", resourceCulture);
            }
        }
        
        public static string NLD_BLATT_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("NLD_BLATT_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string NLD_BTN_BLATT {
            get {
                return ResourceManager.GetString("NLD_BTN_BLATT", resourceCulture);
            }
        }
        
        public static string NLD_BTN_CSV {
            get {
                return ResourceManager.GetString("NLD_BTN_CSV", resourceCulture);
            }
        }
        
        public static string NLD_BTN_RECHNEN {
            get {
                return ResourceManager.GetString("NLD_BTN_RECHNEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// A text used as a default file name must not contain characters that
        /// Path.GetInvalidFileNameChars reports, or building the path fails.
        /// </summary>
        public static string NLD_CSV_DATEINAME {
            get {
                return ResourceManager.GetString("NLD_CSV_DATEINAME", resourceCulture);
            }
        }
        
        public static string NLD_CSV_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("NLD_CSV_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string NLD_ERGEBNIS_LEER {
            get {
                return ResourceManager.GetString("NLD_ERGEBNIS_LEER", resourceCulture);
            }
        }
        
        public static string NLD_FEHLER {
            get {
                return ResourceManager.GetString("NLD_FEHLER", resourceCulture);
            }
        }
        
        public static string NLD_FEHLER_DATEI {
            get {
                return ResourceManager.GetString("NLD_FEHLER_DATEI", resourceCulture);
            }
        }
        
        public static string NLD_GRUPPE_EINGABE {
            get {
                return ResourceManager.GetString("NLD_GRUPPE_EINGABE", resourceCulture);
            }
        }
        
        public static string NLD_GRUPPE_ERGEBNIS {
            get {
                return ResourceManager.GetString("NLD_GRUPPE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string NLD_GRUPPE_PRUEFUNG {
            get {
                return ResourceManager.GetString("NLD_GRUPPE_PRUEFUNG", resourceCulture);
            }
        }
        
        public static string NLD_GRUPPE_ZONE {
            get {
                return ResourceManager.GetString("NLD_GRUPPE_ZONE", resourceCulture);
            }
        }
        
        public static string NLD_HINWEIS_LAUF {
            get {
                return ResourceManager.GetString("NLD_HINWEIS_LAUF", resourceCulture);
            }
        }
        
        public static string NLD_HINWEIS_NORMKLIMA_FEHLT {
            get {
                return ResourceManager.GetString("NLD_HINWEIS_NORMKLIMA_FEHLT", resourceCulture);
            }
        }
        
        public static string NLD_HINWEIS_REGION {
            get {
                return ResourceManager.GetString("NLD_HINWEIS_REGION", resourceCulture);
            }
        }
        
        public static string NLD_HINWEIS_VERWENDUNG {
            get {
                return ResourceManager.GetString("NLD_HINWEIS_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string NLD_KEINE_ANGABE {
            get {
                return ResourceManager.GetString("NLD_KEINE_ANGABE", resourceCulture);
            }
        }
        
        public static string NLD_KNOPF_OEFFNEN {
            get {
                return ResourceManager.GetString("NLD_KNOPF_OEFFNEN", resourceCulture);
            }
        }
        
        public static string NLD_LBL_ANLAGE {
            get {
                return ResourceManager.GetString("NLD_LBL_ANLAGE", resourceCulture);
            }
        }
        
        public static string NLD_LBL_BEMERKUNG {
            get {
                return ResourceManager.GetString("NLD_LBL_BEMERKUNG", resourceCulture);
            }
        }
        
        public static string NLD_LBL_GRENZWERT {
            get {
                return ResourceManager.GetString("NLD_LBL_GRENZWERT", resourceCulture);
            }
        }
        
        public static string NLD_LBL_GRUNDLUFTWECHSEL {
            get {
                return ResourceManager.GetString("NLD_LBL_GRUNDLUFTWECHSEL", resourceCulture);
            }
        }
        
        public static string NLD_LBL_KH {
            get {
                return ResourceManager.GetString("NLD_LBL_KH", resourceCulture);
            }
        }
        
        public static string NLD_LBL_NACHTLUEFTUNG {
            get {
                return ResourceManager.GetString("NLD_LBL_NACHTLUEFTUNG", resourceCulture);
            }
        }
        
        public static string NLD_LBL_NORMKLIMA {
            get {
                return ResourceManager.GetString("NLD_LBL_NORMKLIMA", resourceCulture);
            }
        }
        
        public static string NLD_LBL_REGION {
            get {
                return ResourceManager.GetString("NLD_LBL_REGION", resourceCulture);
            }
        }
        
        public static string NLD_LBL_STUNDEN {
            get {
                return ResourceManager.GetString("NLD_LBL_STUNDEN", resourceCulture);
            }
        }
        
        public static string NLD_LBL_VERWENDUNG {
            get {
                return ResourceManager.GetString("NLD_LBL_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string NLD_NORMKLIMA_AUTOMATISCH {
            get {
                return ResourceManager.GetString("NLD_NORMKLIMA_AUTOMATISCH", resourceCulture);
            }
        }
        
        public static string NLD_NORMKLIMA_VORSCHLAG {
            get {
                return ResourceManager.GetString("NLD_NORMKLIMA_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string NLD_OHNE_ZONE {
            get {
                return ResourceManager.GetString("NLD_OHNE_ZONE", resourceCulture);
            }
        }
        
        public static string NLD_PRUEFUNG_OK {
            get {
                return ResourceManager.GetString("NLD_PRUEFUNG_OK", resourceCulture);
            }
        }
        
        public static string NLD_RECHNET {
            get {
                return ResourceManager.GetString("NLD_RECHNET", resourceCulture);
            }
        }
        
        public static string NLD_SP_GEBAEUDE {
            get {
                return ResourceManager.GetString("NLD_SP_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string NLD_SP_LETZTER {
            get {
                return ResourceManager.GetString("NLD_SP_LETZTER", resourceCulture);
            }
        }
        
        public static string NLD_SP_ZONE {
            get {
                return ResourceManager.GetString("NLD_SP_ZONE", resourceCulture);
            }
        }
        
        public static string NLD_TIP_OEFFNEN {
            get {
                return ResourceManager.GetString("NLD_TIP_OEFFNEN", resourceCulture);
            }
        }
        
        public static string NLD_TIP_OHNE_ERGEBNIS {
            get {
                return ResourceManager.GetString("NLD_TIP_OHNE_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string NLD_TITEL {
            get {
                return ResourceManager.GetString("NLD_TITEL", resourceCulture);
            }
        }
        
        public static string OND_MSG_DATEI_FEHLT {
            get {
                return ResourceManager.GetString("OND_MSG_DATEI_FEHLT", resourceCulture);
            }
        }
        
        public static string OND_MSG_GELESEN {
            get {
                return ResourceManager.GetString("OND_MSG_GELESEN", resourceCulture);
            }
        }
        
        public static string OND_MSG_KEIN_GERAET {
            get {
                return ResourceManager.GetString("OND_MSG_KEIN_GERAET", resourceCulture);
            }
        }
        
        public static string OND_MSG_LESEFEHLER {
            get {
                return ResourceManager.GetString("OND_MSG_LESEFEHLER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The OPT_AMORT_* texts word the amortisation result, with NIE for none and UEBER for
        /// beyond. Any number shown alongside them comes from the caller's format arguments.
        /// </summary>
        public static string OPT_AMORT_NIE {
            get {
                return ResourceManager.GetString("OPT_AMORT_NIE", resourceCulture);
            }
        }
        
        public static string OPT_AMORT_UEBER {
            get {
                return ResourceManager.GetString("OPT_AMORT_UEBER", resourceCulture);
            }
        }
        
        public static string OPT_BETRIEB_R_LEISTUNG {
            get {
                return ResourceManager.GetString("OPT_BETRIEB_R_LEISTUNG", resourceCulture);
            }
        }
        
        public static string OPT_BETRIEB_R_MIT {
            get {
                return ResourceManager.GetString("OPT_BETRIEB_R_MIT", resourceCulture);
            }
        }
        
        public static string OPT_BETRIEB_R_OHNE {
            get {
                return ResourceManager.GetString("OPT_BETRIEB_R_OHNE", resourceCulture);
            }
        }
        
        public static string OPT_BETRIEB_R_SCHWELLE {
            get {
                return ResourceManager.GetString("OPT_BETRIEB_R_SCHWELLE", resourceCulture);
            }
        }
        
        public static string OPT_BTN_ABBRUCH {
            get {
                return ResourceManager.GetString("OPT_BTN_ABBRUCH", resourceCulture);
            }
        }
        
        public static string OPT_BTN_CSV {
            get {
                return ResourceManager.GetString("OPT_BTN_CSV", resourceCulture);
            }
        }
        
        public static string OPT_BTN_OEFFNEN {
            get {
                return ResourceManager.GetString("OPT_BTN_OEFFNEN", resourceCulture);
            }
        }
        
        public static string OPT_BTN_SCHLIESSEN {
            get {
                return ResourceManager.GetString("OPT_BTN_SCHLIESSEN", resourceCulture);
            }
        }
        
        public static string OPT_CSV_FEHLER {
            get {
                return ResourceManager.GetString("OPT_CSV_FEHLER", resourceCulture);
            }
        }
        
        public static string OPT_CSV_GESCHRIEBEN {
            get {
                return ResourceManager.GetString("OPT_CSV_GESCHRIEBEN", resourceCulture);
            }
        }
        
        public static string OPT_CSV_TITEL {
            get {
                return ResourceManager.GetString("OPT_CSV_TITEL", resourceCulture);
            }
        }
        
        public static string OPT_DATEI {
            get {
                return ResourceManager.GetString("OPT_DATEI", resourceCulture);
            }
        }
        
        public static string OPT_KZ_KAPAZITAET {
            get {
                return ResourceManager.GetString("OPT_KZ_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string OPT_LBL_AKTUELL {
            get {
                return ResourceManager.GetString("OPT_LBL_AKTUELL", resourceCulture);
            }
        }
        
        public static string OPT_LBL_LEISTUNGSPREIS {
            get {
                return ResourceManager.GetString("OPT_LBL_LEISTUNGSPREIS", resourceCulture);
            }
        }
        
        public static string OPT_LBL_LP_QUELLE {
            get {
                return ResourceManager.GetString("OPT_LBL_LP_QUELLE", resourceCulture);
            }
        }
        
        public static string OPT_MSG_FEHLER {
            get {
                return ResourceManager.GetString("OPT_MSG_FEHLER", resourceCulture);
            }
        }
        
        public static string OPT_MSG_KEIN_ERGEBNIS {
            get {
                return ResourceManager.GetString("OPT_MSG_KEIN_ERGEBNIS", resourceCulture);
            }
        }
        
        public static string OPT_MSG_MEHRERE_ANLAGEN {
            get {
                return ResourceManager.GetString("OPT_MSG_MEHRERE_ANLAGEN", resourceCulture);
            }
        }
        
        public static string OPT_MSG_UEBERNAHME_FEHLER {
            get {
                return ResourceManager.GetString("OPT_MSG_UEBERNAHME_FEHLER", resourceCulture);
            }
        }
        
        public static string OPT_MSG_UEBERNAHME_FRAGE {
            get {
                return ResourceManager.GetString("OPT_MSG_UEBERNAHME_FRAGE", resourceCulture);
            }
        }
        
        public static string OPT_MSG_UEBERNOMMEN {
            get {
                return ResourceManager.GetString("OPT_MSG_UEBERNOMMEN", resourceCulture);
            }
        }
        
        public static string OPT_QUELLE_ENERGIETRAEGER {
            get {
                return ResourceManager.GetString("OPT_QUELLE_ENERGIETRAEGER", resourceCulture);
            }
        }
        
        public static string OPT_QUELLE_STAFFEL {
            get {
                return ResourceManager.GetString("OPT_QUELLE_STAFFEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// OPT_QUELLE_STAFFEL_STUFE1 and OPT_QUELLE_STAFFEL_STUFE2 are separate keys. Adding a
        /// third tier needs a new entry together with a property in this style.
        /// </summary>
        public static string OPT_QUELLE_STAFFEL_OHNE_SPITZE {
            get {
                return ResourceManager.GetString("OPT_QUELLE_STAFFEL_OHNE_SPITZE", resourceCulture);
            }
        }
        
        public static string OPT_QUELLE_STAFFEL_STUFE1 {
            get {
                return ResourceManager.GetString("OPT_QUELLE_STAFFEL_STUFE1", resourceCulture);
            }
        }
        
        public static string OPT_QUELLE_STAFFEL_STUFE2 {
            get {
                return ResourceManager.GetString("OPT_QUELLE_STAFFEL_STUFE2", resourceCulture);
            }
        }
        
        public static string PAN_MSG_GELESEN {
            get {
                return ResourceManager.GetString("PAN_MSG_GELESEN", resourceCulture);
            }
        }
        
        public static string PAN_MSG_LESEFEHLER {
            get {
                return ResourceManager.GetString("PAN_MSG_LESEFEHLER", resourceCulture);
            }
        }
        
        public static string PARV_AUFKLAPPER {
            get {
                return ResourceManager.GetString("PARV_AUFKLAPPER", resourceCulture);
            }
        }
        
        public static string PARV_LBL_GEWICHT {
            get {
                return ResourceManager.GetString("PARV_LBL_GEWICHT", resourceCulture);
            }
        }
        
        public static string PARV_LBL_HOEHE {
            get {
                return ResourceManager.GetString("PARV_LBL_HOEHE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PARV_LBL_KATALOG_* texts are labels only. The checksum and key values they caption
        /// are supplied elsewhere.
        /// </summary>
        public static string PARV_LBL_KATALOG_AUSGELAUFEN {
            get {
                return ResourceManager.GetString("PARV_LBL_KATALOG_AUSGELAUFEN", resourceCulture);
            }
        }
        
        public static string PARV_LBL_KATALOG_PRUEFSUMME {
            get {
                return ResourceManager.GetString("PARV_LBL_KATALOG_PRUEFSUMME", resourceCulture);
            }
        }
        
        public static string PARV_LBL_KATALOG_SCHLUESSEL {
            get {
                return ResourceManager.GetString("PARV_LBL_KATALOG_SCHLUESSEL", resourceCulture);
            }
        }
        
        public static string PARV_LBL_KOSTENVORLAGE {
            get {
                return ResourceManager.GetString("PARV_LBL_KOSTENVORLAGE", resourceCulture);
            }
        }
        
        public static string PARV_LBL_KOSTENVORLAGE_INVESTITION {
            get {
                return ResourceManager.GetString("PARV_LBL_KOSTENVORLAGE_INVESTITION", resourceCulture);
            }
        }
        
        public static string PARV_LBL_MAXPTHERM {
            get {
                return ResourceManager.GetString("PARV_LBL_MAXPTHERM", resourceCulture);
            }
        }
        
        public static string PARV_LBL_READONLY {
            get {
                return ResourceManager.GetString("PARV_LBL_READONLY", resourceCulture);
            }
        }
        
        public static string PARV_SPALTE_PARAMETER {
            get {
                return ResourceManager.GetString("PARV_SPALTE_PARAMETER", resourceCulture);
            }
        }
        
        public static string PARV_SPALTE_VERWENDUNG {
            get {
                return ResourceManager.GetString("PARV_SPALTE_VERWENDUNG", resourceCulture);
            }
        }
        
        public static string PARV_SPALTE_WERT {
            get {
                return ResourceManager.GetString("PARV_SPALTE_WERT", resourceCulture);
            }
        }
        
        public static string PARV_VERW_BERICHT {
            get {
                return ResourceManager.GetString("PARV_VERW_BERICHT", resourceCulture);
            }
        }
        
        public static string PARV_VERW_DIALOG {
            get {
                return ResourceManager.GetString("PARV_VERW_DIALOG", resourceCulture);
            }
        }
        
        public static string PARV_VERW_KEINE {
            get {
                return ResourceManager.GetString("PARV_VERW_KEINE", resourceCulture);
            }
        }
        
        public static string PARV_VERW_SIMULATION {
            get {
                return ResourceManager.GetString("PARV_VERW_SIMULATION", resourceCulture);
            }
        }
        
        public static string PARV_VERW_WIRTSCHAFT {
            get {
                return ResourceManager.GetString("PARV_VERW_WIRTSCHAFT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The PAUS_A4_ACHSE_* texts are chart axis captions. A unit written inside the text must
        /// agree with the unit of the plotted values.
        /// </summary>
        public static string PAUS_A4_ACHSE_KAELTELEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_A4_ACHSE_KAELTELEISTUNG", resourceCulture);
            }
        }
        
        public static string PAUS_A4_ACHSE_LEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_A4_ACHSE_LEISTUNG", resourceCulture);
            }
        }
        
        public static string PAUS_A4_ACHSE_VOLUMEN {
            get {
                return ResourceManager.GetString("PAUS_A4_ACHSE_VOLUMEN", resourceCulture);
            }
        }
        
        public static string PAUS_A4_GRUPPE_KLASSENFELDER {
            get {
                return ResourceManager.GetString("PAUS_A4_GRUPPE_KLASSENFELDER", resourceCulture);
            }
        }
        
        public static string PAUS_A4_GRUPPE_KLASSE_LADER {
            get {
                return ResourceManager.GetString("PAUS_A4_GRUPPE_KLASSE_LADER", resourceCulture);
            }
        }
        
        public static string PAUS_A4_GRUPPE_UEBERNAHMEFELDER {
            get {
                return ResourceManager.GetString("PAUS_A4_GRUPPE_UEBERNAHMEFELDER", resourceCulture);
            }
        }
        
        public static string PAUS_A4_KAE_BETRIEB {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_BETRIEB", resourceCulture);
            }
        }
        
        public static string PAUS_A4_KAE_ENTLADELEISTUNG {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_ENTLADELEISTUNG", resourceCulture);
            }
        }
        
        public static string PAUS_A4_KAE_KAPAZITAET {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_KAPAZITAET", resourceCulture);
            }
        }
        
        public static string PAUS_A4_KAE_KEINE_SPERRE {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_KEINE_SPERRE", resourceCulture);
            }
        }
        
        public static string PAUS_A4_KAE_KUEHLTAGE {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_KUEHLTAGE", resourceCulture);
            }
        }
        
        public static string PAUS_A4_KAE_LADEFENSTER {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_LADEFENSTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// LADEFENSTER, LADEFENSTER_BIS, LADEFENSTER_HINWEIS and LADEFENSTER_LEER are looked up
        /// independently. Each one needs its own entry in every culture that overrides any of them,
        /// or the missing ones fall back to the neutral text.
        /// </summary>
        public static string PAUS_A4_KAE_LADEFENSTER_BIS {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_LADEFENSTER_BIS", resourceCulture);
            }
        }
        
        public static string PAUS_A4_KAE_LADEFENSTER_HINWEIS {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_LADEFENSTER_HINWEIS", resourceCulture);
            }
        }
        
        public static string PAUS_A4_KAE_LADEFENSTER_LEER {
            get {
                return ResourceManager.GetString("PAUS_A4_KAE_LADEFENSTER_LEER", resourceCulture);
            }
        }
    }
}
