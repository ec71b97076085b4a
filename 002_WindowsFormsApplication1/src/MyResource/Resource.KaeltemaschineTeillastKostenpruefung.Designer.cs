namespace WindowsFormsApplication1.MyResource
{
    public partial class Resource
    {
        
        /// <summary>
        /// Each property in this part of the class reads one text by a fixed key and holds no state
        /// of its own. The key literal must match the resource entry exactly. The lookup is
        /// case-sensitive unless the resource manager's IgnoreCase is set. A mismatched key
        /// compiles fine and returns null at runtime instead of failing.
        /// </summary>
        public static string KM_MSG_TEILLASTKURVE_UNPLAUSIBEL
        {
            get
            {
                // GetString walks the culture fallback chain, from the specific culture to its
                // parent and then to the neutral resources. It returns null only when no level
                // holds this key. Callers that concatenate or format the result should expect null
                // for a key missing from every level.
                return ResourceManager.GetString("KM_MSG_TEILLASTKURVE_UNPLAUSIBEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// A new lookup runs on every read. Callers that need a stable text across a culture switch
        /// should read it once and keep the string.
        /// </summary>
        public static string KM_MSG_TEILLASTWEG_UNGUELTIG
        {
            get
            {
                return ResourceManager.GetString("KM_MSG_TEILLASTWEG_UNGUELTIG", resourceCulture);
            }
        }
        
        public static string KM_MSG_TEILLAST_UNGUELTIG
        {
            get
            {
                return ResourceManager.GetString("KM_MSG_TEILLAST_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// These two keys differ only by a suffix. Keep them distinct in the resource file, because
        /// a duplicate entry name makes the resource build fail.
        /// </summary>
        public static string KM_MSG_TYPKENNFELDER
        {
            get
            {
                return ResourceManager.GetString("KM_MSG_TYPKENNFELDER", resourceCulture);
            }
        }
        
        /// <summary>
        /// If this text contains composite-format placeholders, callers pass it to string.Format.
        /// The argument count there must cover the highest index in every translation, or Format
        /// throws a FormatException.
        /// </summary>
        public static string KM_MSG_TYPKENNFELDER_SCHEMA
        {
            get
            {
                return ResourceManager.GetString("KM_MSG_TYPKENNFELDER_SCHEMA", resourceCulture);
            }
        }
        
        public static string KM_MSG_TYPKENNFELD_UNBEKANNT
        {
            get
            {
                return ResourceManager.GetString("KM_MSG_TYPKENNFELD_UNBEKANNT", resourceCulture);
            }
        }
        
        public static string KM_MSG_TYPKENNFELD_WAEHLEN
        {
            get
            {
                return ResourceManager.GetString("KM_MSG_TYPKENNFELD_WAEHLEN", resourceCulture);
            }
        }
        
        public static string KM_MSG_VERDICHTERREGELUNG_UNGUELTIG
        {
            get
            {
                return ResourceManager.GetString("KM_MSG_VERDICHTERREGELUNG_UNGUELTIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key literal are repeated in two places. Renaming the property
        /// alone keeps the lookup working. Renaming only the literal breaks it silently.
        /// </summary>
        public static string KM_PH_CD_VORGABE
        {
            get
            {
                return ResourceManager.GetString("KM_PH_CD_VORGABE", resourceCulture);
            }
        }
        
        public static string KM_PH_RANDWEG_VORGABE
        {
            get
            {
                return ResourceManager.GetString("KM_PH_RANDWEG_VORGABE", resourceCulture);
            }
        }
        
        public static string KM_PH_VORGABE
        {
            get
            {
                return ResourceManager.GetString("KM_PH_VORGABE", resourceCulture);
            }
        }
        
        public static string KM_RANDWEG_GUETEGRAD
        {
            get
            {
                return ResourceManager.GetString("KM_RANDWEG_GUETEGRAD", resourceCulture);
            }
        }
        
        public static string KM_RANDWEG_RANDWERT
        {
            get
            {
                return ResourceManager.GetString("KM_RANDWEG_RANDWERT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KM_REGELUNG_* texts form a set of choices. If the UI fills a list from them in a
        /// fixed order, adding or removing one entry shifts every index after it.
        /// </summary>
        public static string KM_REGELUNG_DREHZAHL
        {
            get
            {
                return ResourceManager.GetString("KM_REGELUNG_DREHZAHL", resourceCulture);
            }
        }
        
        public static string KM_REGELUNG_EIN_AUS
        {
            get
            {
                return ResourceManager.GetString("KM_REGELUNG_EIN_AUS", resourceCulture);
            }
        }
        
        public static string KM_REGELUNG_KEINE
        {
            get
            {
                return ResourceManager.GetString("KM_REGELUNG_KEINE", resourceCulture);
            }
        }
        
        public static string KM_REGELUNG_STUFEN
        {
            get
            {
                return ResourceManager.GetString("KM_REGELUNG_STUFEN", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KM_RUECKKUEHLART_* keys are read independently. A missing translation for one of
        /// them falls back to the neutral text and does not affect the others.
        /// </summary>
        public static string KM_RUECKKUEHLART_KEINE
        {
            get
            {
                return ResourceManager.GetString("KM_RUECKKUEHLART_KEINE", resourceCulture);
            }
        }
        
        public static string KM_RUECKKUEHLART_LUFT
        {
            get
            {
                return ResourceManager.GetString("KM_RUECKKUEHLART_LUFT", resourceCulture);
            }
        }
        
        public static string KM_RUECKKUEHLART_NASSKUEHLER
        {
            get
            {
                return ResourceManager.GetString("KM_RUECKKUEHLART_NASSKUEHLER", resourceCulture);
            }
        }
        
        public static string KM_RUECKKUEHLART_TROCKENKUEHLER
        {
            get
            {
                return ResourceManager.GetString("KM_RUECKKUEHLART_TROCKENKUEHLER", resourceCulture);
            }
        }
        
        public static string KM_RUECKKUEHLART_WASSER
        {
            get
            {
                return ResourceManager.GetString("KM_RUECKKUEHLART_WASSER", resourceCulture);
            }
        }
        
        public static string KM_SAISON_ART_KEINE
        {
            get
            {
                return ResourceManager.GetString("KM_SAISON_ART_KEINE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property name and the key keep the same underscores and case. A key with a different
        /// case would not be found under the default case-sensitive lookup.
        /// </summary>
        public static string KM_SAISON_ETA_S_C
        {
            get
            {
                return ResourceManager.GetString("KM_SAISON_ETA_S_C", resourceCulture);
            }
        }
        
        public static string KM_SAISON_SEER
        {
            get
            {
                return ResourceManager.GetString("KM_SAISON_SEER", resourceCulture);
            }
        }
        
        public static string KM_SKAL_HINWEIS
        {
            get
            {
                return ResourceManager.GetString("KM_SKAL_HINWEIS", resourceCulture);
            }
        }
        
        public static string KM_SP_AUSSENLUFTTEMPERATUR
        {
            get
            {
                return ResourceManager.GetString("KM_SP_AUSSENLUFTTEMPERATUR", resourceCulture);
            }
        }
        
        public static string KM_SP_EER
        {
            get
            {
                return ResourceManager.GetString("KM_SP_EER", resourceCulture);
            }
        }
        
        public static string KM_SP_KAELTELEISTUNG
        {
            get
            {
                return ResourceManager.GetString("KM_SP_KAELTELEISTUNG", resourceCulture);
            }
        }
        
        public static string KM_SP_KALTWASSERTEMPERATUR
        {
            get
            {
                return ResourceManager.GetString("KM_SP_KALTWASSERTEMPERATUR", resourceCulture);
            }
        }
        
        public static string KM_SP_RUECKKUEHLTEMPERATUR
        {
            get
            {
                return ResourceManager.GetString("KM_SP_RUECKKUEHLTEMPERATUR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KM_STATUS_* texts are display strings only. Code should compare status values by
        /// their own type, not by these texts, because the texts change with the culture.
        /// </summary>
        public static string KM_STATUS_ABGEKUENDIGT
        {
            get
            {
                return ResourceManager.GetString("KM_STATUS_ABGEKUENDIGT", resourceCulture);
            }
        }
        
        public static string KM_STATUS_GESICHERT
        {
            get
            {
                return ResourceManager.GetString("KM_STATUS_GESICHERT", resourceCulture);
            }
        }
        
        public static string KM_STATUS_PROGNOSE
        {
            get
            {
                return ResourceManager.GetString("KM_STATUS_PROGNOSE", resourceCulture);
            }
        }
        
        public static string KM_STATUS_VORLAEUFIG
        {
            get
            {
                return ResourceManager.GetString("KM_STATUS_VORLAEUFIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The display text can differ per culture while the key stays fixed. Persist the key or an
        /// enum, never the returned text, or stored data breaks when the language changes.
        /// </summary>
        public static string KM_TEILLAST_SORPTION_GESPERRT
        {
            get
            {
                return ResourceManager.GetString("KM_TEILLAST_SORPTION_GESPERRT", resourceCulture);
            }
        }
        
        public static string KM_TEILLAST_WEG_BESTAND
        {
            get
            {
                return ResourceManager.GetString("KM_TEILLAST_WEG_BESTAND", resourceCulture);
            }
        }
        
        public static string KM_TEILLAST_WEG_KURVE
        {
            get
            {
                return ResourceManager.GetString("KM_TEILLAST_WEG_KURVE", resourceCulture);
            }
        }
        
        public static string KM_TEILLAST_WEG_LINEAR
        {
            get
            {
                return ResourceManager.GetString("KM_TEILLAST_WEG_LINEAR", resourceCulture);
            }
        }
        
        /// <summary>
        /// KM_TITEL and KM_TITEL_NEU are separate entries. Neither is derived from the other, so
        /// each needs its own translation.
        /// </summary>
        public static string KM_TITEL
        {
            get
            {
                return ResourceManager.GetString("KM_TITEL", resourceCulture);
            }
        }
        
        public static string KM_TITEL_NEU
        {
            get
            {
                return ResourceManager.GetString("KM_TITEL_NEU", resourceCulture);
            }
        }
        
        public static string KM_TK_ACHSE_ANTRIEB
        {
            get
            {
                return ResourceManager.GetString("KM_TK_ACHSE_ANTRIEB", resourceCulture);
            }
        }
        
        public static string KM_TK_ACHSE_LUFTEINTRITT
        {
            get
            {
                return ResourceManager.GetString("KM_TK_ACHSE_LUFTEINTRITT", resourceCulture);
            }
        }
        
        public static string KM_TK_ACHSE_ZETA
        {
            get
            {
                return ResourceManager.GetString("KM_TK_ACHSE_ZETA", resourceCulture);
            }
        }
        
        public static string KM_TK_GRUPPE
        {
            get
            {
                return ResourceManager.GetString("KM_TK_GRUPPE", resourceCulture);
            }
        }
        
        public static string KM_TK_HINWEIS_R744
        {
            get
            {
                return ResourceManager.GetString("KM_TK_HINWEIS_R744", resourceCulture);
            }
        }
        
        public static string KM_TK_HINWEIS_SORPTION
        {
            get
            {
                return ResourceManager.GetString("KM_TK_HINWEIS_SORPTION", resourceCulture);
            }
        }
        
        public static string KM_TK_KENNFELDBILD
        {
            get
            {
                return ResourceManager.GetString("KM_TK_KENNFELDBILD", resourceCulture);
            }
        }
        
        public static string KM_TK_OHNE_BILD
        {
            get
            {
                return ResourceManager.GetString("KM_TK_OHNE_BILD", resourceCulture);
            }
        }
        
        public static string KM_TK_REITER_ZETA
        {
            get
            {
                return ResourceManager.GetString("KM_TK_REITER_ZETA", resourceCulture);
            }
        }
        
        public static string KM_TK_SP_LUFTEINTRITT
        {
            get
            {
                return ResourceManager.GetString("KM_TK_SP_LUFTEINTRITT", resourceCulture);
            }
        }
        
        public static string KM_TK_STUETZSTELLEN
        {
            get
            {
                return ResourceManager.GetString("KM_TK_STUETZSTELLEN", resourceCulture);
            }
        }
        
        public static string KM_TK_TITEL_KAELTE_KUEHLWASSER
        {
            get
            {
                return ResourceManager.GetString("KM_TK_TITEL_KAELTE_KUEHLWASSER", resourceCulture);
            }
        }
        
        public static string KM_TK_TITEL_ZETA
        {
            get
            {
                return ResourceManager.GetString("KM_TK_TITEL_ZETA", resourceCulture);
            }
        }
        
        public static string KM_TK_VORSCHAU
        {
            get
            {
                return ResourceManager.GetString("KM_TK_VORSCHAU", resourceCulture);
            }
        }
        
        public static string KM_TT_HINWEIS_BESTAND
        {
            get
            {
                return ResourceManager.GetString("KM_TT_HINWEIS_BESTAND", resourceCulture);
            }
        }
        
        public static string KM_TT_HINWEIS_LINEAR
        {
            get
            {
                return ResourceManager.GetString("KM_TT_HINWEIS_LINEAR", resourceCulture);
            }
        }
        
        public static string KM_TT_HINWEIS_VERWORFEN
        {
            get
            {
                return ResourceManager.GetString("KM_TT_HINWEIS_VERWORFEN", resourceCulture);
            }
        }
        
        public static string KM_TT_HINWEIS_VORGABEKURVE
        {
            get
            {
                return ResourceManager.GetString("KM_TT_HINWEIS_VORGABEKURVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property returns whatever the resource holds, including an empty string. An empty
        /// result means the entry exists but is blank. Only null means the key is absent.
        /// </summary>
        public static string KM_TT_LESEZEILE
        {
            get
            {
                return ResourceManager.GetString("KM_TT_LESEZEILE", resourceCulture);
            }
        }
        
        public static string KM_TT_SKALIERT_BESCHREIBUNG
        {
            get
            {
                return ResourceManager.GetString("KM_TT_SKALIERT_BESCHREIBUNG", resourceCulture);
            }
        }
        
        public static string KM_TT_SKALIERT_NAME
        {
            get
            {
                return ResourceManager.GetString("KM_TT_SKALIERT_NAME", resourceCulture);
            }
        }
        
        public static string KM_TT_VERWEIS_MINDESTTEILLAST
        {
            get
            {
                return ResourceManager.GetString("KM_TT_VERWEIS_MINDESTTEILLAST", resourceCulture);
            }
        }
        
        public static string KM_TT_WEG_VERWORFEN
        {
            get
            {
                return ResourceManager.GetString("KM_TT_WEG_VERWORFEN", resourceCulture);
            }
        }
        
        public static string KM_TT_WEG_VORGABEKURVE
        {
            get
            {
                return ResourceManager.GetString("KM_TT_WEG_VORGABEKURVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// KM_TYPKENNFELD_WAEHLEN and KM_MSG_TYPKENNFELD_WAEHLEN are two different keys. Changing
        /// one leaves the other text untouched.
        /// </summary>
        public static string KM_TYPKENNFELD_WAEHLEN
        {
            get
            {
                return ResourceManager.GetString("KM_TYPKENNFELD_WAEHLEN", resourceCulture);
            }
        }
        
        public static string KM_VGL_G
        {
            get
            {
                return ResourceManager.GetString("KM_VGL_G", resourceCulture);
            }
        }
        
        public static string KM_VGL_STUETZSTELLEN
        {
            get
            {
                return ResourceManager.GetString("KM_VGL_STUETZSTELLEN", resourceCulture);
            }
        }
        
        public static string KM_ZUL_ABSORPTION
        {
            get
            {
                return ResourceManager.GetString("KM_ZUL_ABSORPTION", resourceCulture);
            }
        }
        
        public static string KM_ZUL_BESTAND
        {
            get
            {
                return ResourceManager.GetString("KM_ZUL_BESTAND", resourceCulture);
            }
        }
        
        public static string KM_ZUL_NICHT_GEPRUEFT
        {
            get
            {
                return ResourceManager.GetString("KM_ZUL_NICHT_GEPRUEFT", resourceCulture);
            }
        }
        
        public static string KM_ZUL_NICHT_PRUEFBAR
        {
            get
            {
                return ResourceManager.GetString("KM_ZUL_NICHT_PRUEFBAR", resourceCulture);
            }
        }
        
        public static string KM_ZUL_OHNE_JAHR
        {
            get
            {
                return ResourceManager.GetString("KM_ZUL_OHNE_JAHR", resourceCulture);
            }
        }
        
        public static string KM_ZUL_OHNE_KAELTEMITTEL
        {
            get
            {
                return ResourceManager.GetString("KM_ZUL_OHNE_KAELTEMITTEL", resourceCulture);
            }
        }
        
        public static string KM_ZUL_WARNUNG
        {
            get
            {
                return ResourceManager.GetString("KM_ZUL_WARNUNG", resourceCulture);
            }
        }
        
        public static string KM_ZUL_ZULAESSIG
        {
            get
            {
                return ResourceManager.GetString("KM_ZUL_ZULAESSIG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KOH_* keys follow the same lookup rule. The digits and letters in names such as
        /// KOH_DOPPEL_STROMST_9_1_3 are part of the key literal and must match it exactly.
        /// </summary>
        public static string KOH_ANLAGENTRAEGER_FEHLT
        {
            get
            {
                return ResourceManager.GetString("KOH_ANLAGENTRAEGER_FEHLT", resourceCulture);
            }
        }
        
        public static string KOH_ANLAGENTRAEGER_SPALTE_ANTRIEB
        {
            get
            {
                return ResourceManager.GetString("KOH_ANLAGENTRAEGER_SPALTE_ANTRIEB", resourceCulture);
            }
        }
        
        public static string KOH_ANLAGENTRAEGER_SPALTE_ENERGIE
        {
            get
            {
                return ResourceManager.GetString("KOH_ANLAGENTRAEGER_SPALTE_ENERGIE", resourceCulture);
            }
        }
        
        public static string KOH_ANLAGENTRAEGER_SPALTE_KUEHL
        {
            get
            {
                return ResourceManager.GetString("KOH_ANLAGENTRAEGER_SPALTE_KUEHL", resourceCulture);
            }
        }
        
        public static string KOH_CO2_DOPPELT
        {
            get
            {
                return ResourceManager.GetString("KOH_CO2_DOPPELT", resourceCulture);
            }
        }
        
        public static string KOH_CO2_STROMMIX_RUECKFALL
        {
            get
            {
                return ResourceManager.GetString("KOH_CO2_STROMMIX_RUECKFALL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Underscores in this key stand between the digits. The key literal must keep them exactly
        /// as written, or the lookup misses and returns null.
        /// </summary>
        public static string KOH_DOPPEL_STROMST_9_1_3
        {
            get
            {
                return ResourceManager.GetString("KOH_DOPPEL_STROMST_9_1_3", resourceCulture);
            }
        }
        
        public static string KOH_FALL1_ENERGIESTEUER
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL1_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string KOH_FALL2_ENERGIESTEUER
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL2_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string KOH_FALL2_STROMST_9B
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL2_STROMST_9B", resourceCulture);
            }
        }
        
        public static string KOH_FALL3_ENERGIESTEUER
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL3_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string KOH_FALL3_STROMSTEUER
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL3_STROMSTEUER", resourceCulture);
            }
        }
        
        public static string KOH_FALL4_EINHEIT_UNVERGLEICHBAR
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL4_EINHEIT_UNVERGLEICHBAR", resourceCulture);
            }
        }
        
        public static string KOH_FALL4_ENERGIESTEUER
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL4_ENERGIESTEUER", resourceCulture);
            }
        }
        
        public static string KOH_FALL4_STROMSTEUER
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL4_STROMSTEUER", resourceCulture);
            }
        }
        
        public static string KOH_FALL5_MISCHLAGE_SPERRE
        {
            get
            {
                return ResourceManager.GetString("KOH_FALL5_MISCHLAGE_SPERRE", resourceCulture);
            }
        }
        
        public static string KOH_GRUND_BB_FEHLT
        {
            get
            {
                return ResourceManager.GetString("KOH_GRUND_BB_FEHLT", resourceCulture);
            }
        }
        
        public static string KOH_GRUND_BB_INAKTIV
        {
            get
            {
                return ResourceManager.GetString("KOH_GRUND_BB_INAKTIV", resourceCulture);
            }
        }
        
        public static string KOH_GRUND_BB_NULL
        {
            get
            {
                return ResourceManager.GetString("KOH_GRUND_BB_NULL", resourceCulture);
            }
        }
        
        public static string KOH_GRUND_KEIN_STROMTRAEGER
        {
            get
            {
                return ResourceManager.GetString("KOH_GRUND_KEIN_STROMTRAEGER", resourceCulture);
            }
        }
        
        public static string KOH_GRUND_RUECKFALL_STROMSTEUER
        {
            get
            {
                return ResourceManager.GetString("KOH_GRUND_RUECKFALL_STROMSTEUER", resourceCulture);
            }
        }
        
        public static string KOH_GRUND_STROM_INAKTIV
        {
            get
            {
                return ResourceManager.GetString("KOH_GRUND_STROM_INAKTIV", resourceCulture);
            }
        }
        
        public static string KOH_GRUND_STROM_NULL
        {
            get
            {
                return ResourceManager.GetString("KOH_GRUND_STROM_NULL", resourceCulture);
            }
        }
        
        public static string KOH_HERKUNFT_ANLAGE
        {
            get
            {
                return ResourceManager.GetString("KOH_HERKUNFT_ANLAGE", resourceCulture);
            }
        }
        
        public static string KOH_HERKUNFT_PROJEKT
        {
            get
            {
                return ResourceManager.GetString("KOH_HERKUNFT_PROJEKT", resourceCulture);
            }
        }
        
        public static string KOH_HILFSENERGIE_DOPPELT
        {
            get
            {
                return ResourceManager.GetString("KOH_HILFSENERGIE_DOPPELT", resourceCulture);
            }
        }
        
        public static string KOH_KWKG_ANLAGENART_FEHLT
        {
            get
            {
                return ResourceManager.GetString("KOH_KWKG_ANLAGENART_FEHLT", resourceCulture);
            }
        }
        
        public static string KOH_KWKG_STROMKENNZAHL_FEHLT
        {
            get
            {
                return ResourceManager.GetString("KOH_KWKG_STROMKENNZAHL_FEHLT", resourceCulture);
            }
        }
        
        /// <summary>
        /// KOH_NORM_53 and KOH_NORM_53A are distinct keys. A lookup never treats one as a prefix or
        /// fallback of the other.
        /// </summary>
        public static string KOH_NORM_53
        {
            get
            {
                return ResourceManager.GetString("KOH_NORM_53", resourceCulture);
            }
        }
        
        public static string KOH_NORM_53A
        {
            get
            {
                return ResourceManager.GetString("KOH_NORM_53A", resourceCulture);
            }
        }
        
        public static string KOH_NORM_54
        {
            get
            {
                return ResourceManager.GetString("KOH_NORM_54", resourceCulture);
            }
        }
        
        public static string KOH_PRUEFUNG_NICHT_AUSFUEHRBAR
        {
            get
            {
                return ResourceManager.GetString("KOH_PRUEFUNG_NICHT_AUSFUEHRBAR", resourceCulture);
            }
        }
        
        public static string KOH_PV_EIGENE_INAKTIV
        {
            get
            {
                return ResourceManager.GetString("KOH_PV_EIGENE_INAKTIV", resourceCulture);
            }
        }
        
        public static string KOH_PV_STAMM_FEHLT
        {
            get
            {
                return ResourceManager.GetString("KOH_PV_STAMM_FEHLT", resourceCulture);
            }
        }
        
        public static string KOH_PV_STAMM_INAKTIV
        {
            get
            {
                return ResourceManager.GetString("KOH_PV_STAMM_INAKTIV", resourceCulture);
            }
        }
        
        public static string KOH_STROMST_ERLAUBNIS
        {
            get
            {
                return ResourceManager.GetString("KOH_STROMST_ERLAUBNIS", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KOH_TP_* keys are separate entries from the matching message keys, so each needs its
        /// own translation.
        /// </summary>
        public static string KOH_TP_ANLAGENTRAEGER
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_ANLAGENTRAEGER", resourceCulture);
            }
        }
        
        public static string KOH_TP_BRENNSTOFF
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_BRENNSTOFF", resourceCulture);
            }
        }
        
        public static string KOH_TP_CO2_DOPPEL
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_CO2_DOPPEL", resourceCulture);
            }
        }
        
        public static string KOH_TP_DOPPELZAEHLUNG
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_DOPPELZAEHLUNG", resourceCulture);
            }
        }
        
        public static string KOH_TP_ERLAUBNIS
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_ERLAUBNIS", resourceCulture);
            }
        }
        
        public static string KOH_TP_HILFSENERGIE
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_HILFSENERGIE", resourceCulture);
            }
        }
        
        public static string KOH_TP_KWKG
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_KWKG", resourceCulture);
            }
        }
        
        public static string KOH_TP_MISCHLAGE
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_MISCHLAGE", resourceCulture);
            }
        }
        
        public static string KOH_TP_PV_HERKUNFT
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_PV_HERKUNFT", resourceCulture);
            }
        }
        
        public static string KOH_TP_STROM
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_STROM", resourceCulture);
            }
        }
        
        public static string KOH_TP_STROMMIX
        {
            get
            {
                return ResourceManager.GetString("KOH_TP_STROMMIX", resourceCulture);
            }
        }
        
        public static string KOH_ZEILE_TITEL
        {
            get
            {
                return ResourceManager.GetString("KOH_ZEILE_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KOMPAUSW_* keys cover one dialog. Each text is fetched separately, so a dialog built
        /// before a culture change keeps the old texts until it reads these properties again.
        /// </summary>
        public static string KOMPAUSW_AUSWAHL
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_AUSWAHL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Button captions come from resources, so their width varies by culture. Layouts sized to
        /// one language may clip longer translations.
        /// </summary>
        public static string KOMPAUSW_BTN_JA
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_BTN_JA", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_BTN_NEIN
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_BTN_NEIN", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_ENTHALTEN
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_ENTHALTEN", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_FRAGE
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_FRAGE", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_FRAGE_PUFFER
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_FRAGE_PUFFER", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_FRAGE_TITEL
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_FRAGE_TITEL", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_HINWEIS
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_HINWEIS", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_KOPF
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_KOPF", resourceCulture);
            }
        }
        
        /// <summary>
        /// The KOMPAUSW_K_* texts are labels. If code maps them back to components by comparing
        /// strings, the mapping breaks for any other culture.
        /// </summary>
        public static string KOMPAUSW_K_BHKW
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_BHKW", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_BRAUCHWASSER
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_BRAUCHWASSER", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_GEBAEUDE
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_GEBAEUDE", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_KESSEL
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_KESSEL", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_PROZESS
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_PROZESS", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_PUFFER
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_PUFFER", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_PV
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_PV", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_SOLAR
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_SOLAR", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_SP
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_SP", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_STROMLASTGANG
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_STROMLASTGANG", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_STROMSTD
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_STROMSTD", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_WAERMEBEDARF
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_WAERMEBEDARF", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_K_WP
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_K_WP", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_NURANZEIGE
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_NURANZEIGE", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_OHNE
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_OHNE", resourceCulture);
            }
        }
        
        public static string KOMPAUSW_TITEL
        {
            get
            {
                return ResourceManager.GetString("KOMPAUSW_TITEL", resourceCulture);
            }
        }
        
        /// <summary>
        /// KONDRL_RANG_STELLE belongs to the KONDRL_ prefix, not KOND_. The names sort apart even
        /// though they look similar.
        /// </summary>
        public static string KONDRL_RANG_STELLE
        {
            get
            {
                return ResourceManager.GetString("KONDRL_RANG_STELLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbered KOND_ABLAUFB_* keys are independent entries. The digits do not make a
        /// sequence the code iterates, so every step must be read by its own property.
        /// </summary>
        public static string KOND_ABLAUFB_1
        {
            get
            {
                return ResourceManager.GetString("KOND_ABLAUFB_1", resourceCulture);
            }
        }
        
        /// <summary>
        /// KOND_ABLAUFB_1_OHNE is an alternative text to KOND_ABLAUFB_1, not a continuation of it.
        /// The caller chooses between them.
        /// </summary>
        public static string KOND_ABLAUFB_1_OHNE
        {
            get
            {
                return ResourceManager.GetString("KOND_ABLAUFB_1_OHNE", resourceCulture);
            }
        }
        
        public static string KOND_ABLAUFB_2
        {
            get
            {
                return ResourceManager.GetString("KOND_ABLAUFB_2", resourceCulture);
            }
        }
        
        public static string KOND_ABLAUFB_3
        {
            get
            {
                return ResourceManager.GetString("KOND_ABLAUFB_3", resourceCulture);
            }
        }
        
        public static string KOND_ABLAUFB_4
        {
            get
            {
                return ResourceManager.GetString("KOND_ABLAUFB_4", resourceCulture);
            }
        }
        
        public static string KOND_ABLAUFB_5
        {
            get
            {
                return ResourceManager.GetString("KOND_ABLAUFB_5", resourceCulture);
            }
        }
        
        public static string KOND_ABLAUFB_AUF
        {
            get
            {
                return ResourceManager.GetString("KOND_ABLAUFB_AUF", resourceCulture);
            }
        }
        
        public static string KOND_ABLAUFB_TITEL
        {
            get
            {
                return ResourceManager.GetString("KOND_ABLAUFB_TITEL", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_BTN_TITEL
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_BTN_TITEL", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_BTN_UEBERNEHMEN
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_BTN_UEBERNEHMEN", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_GRP
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_GRP", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_HRL_AUSSERHALB
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_HRL_AUSSERHALB", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_HRL_LEER
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_HRL_LEER", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_HRL_OHNE_SCHALTER
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_HRL_OHNE_SCHALTER", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_HRL_OHNE_VORSCHLAG
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_HRL_OHNE_VORSCHLAG", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_HRL_UNERREICHBAR
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_HRL_UNERREICHBAR", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_HRL_VERFAHREN
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_HRL_VERFAHREN", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_HRL_ZONEN
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_HRL_ZONEN", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_KI_ERL
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_KI_ERL", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_KI_NUR_PROJEKT
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_KI_NUR_PROJEKT", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_LBL
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_LBL", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_MSG_BEREICH
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_MSG_BEREICH", resourceCulture);
            }
        }
        
        public static string KOND_AUFH_MANUELL_MSG_OHNE_SPALTE
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_MSG_OHNE_SPALTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// A text used as a placeholder is returned like any other text. If it is assigned to a
        /// control's PlaceholderText, an empty or null result simply shows no hint.
        /// </summary>
        public static string KOND_AUFH_MANUELL_PLATZHALTER
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_PLATZHALTER", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last key in this part of the class. Any new entry needs both a resource
        /// entry and a property with an identical key literal.
        /// </summary>
        public static string KOND_AUFH_MANUELL_SPANNE
        {
            get
            {
                return ResourceManager.GetString("KOND_AUFH_MANUELL_SPANNE", resourceCulture);
            }
        }
    }
}
